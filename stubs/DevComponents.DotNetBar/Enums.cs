// Stands in for the commercial DevComponents DotNetBar control library: the enumerations the program names.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
    public enum eBorderType { None, SingleLine, DoubleLine, RaisedInner, Etched }
    public enum eButtonColor { Flat, BlueOrb, BlueWithBackground, Magenta, Office2007WithBackground, Orange, OrangeWithBackground, White }
    public enum eButtonStyle { Default, TextOnlyAlways, ImageAndText }
    public enum eButtonTextAlignment { Center, Left, Right }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    /// <summary>
    /// Only the parts the program names are listed here. DotNetBar's eColorSchemePart has many more
    /// color scheme parts, so the numeric values may not match the library's.
    /// </summary>
    public enum eColorSchemePart
    {
        None, BarBackground, ItemCheckedBackground, ItemCheckedBackground2, ItemPressedBackground, ItemPressedBackground2,
        ItemPressedForeColor, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText
    }
    public enum eCornerType { Inherit, Square, Rounded, Diagonal }
    public enum eDotNetBarStyle { OfficeXP, Office2003, VS2005, Office2007, Office2010, Windows7, VS2010, Office2013, Metro, Windows10, Office2016, Office2019, StyleManagerControlled }
    public enum eHorizontalItemsAlignment { Left, Center, Right }
    public enum eVerticalItemsAlignment { Top, Middle, Bottom }
    public enum eHotTrackingStyle { Default, None, Image, Color }
    public enum eImagePosition { Left, Right, Top, Bottom, Far }
    public enum eItemAlignment { Near, Center, Far }
    public enum eMenuVisibility { VisibleAlways, VisibleIfRecentlyUsed }
    public enum eOrientation { Horizontal, Vertical }
    public enum Orientation { Horizontal, Vertical }
    public enum ePopupSide { Default, Left, Right, Top, Bottom }
    /// <summary>A keyboard shortcut; each value is the Windows Forms Keys value of its keys.</summary>
    public enum eShortcut
    {
        None = 0,
        F2 = (int)Keys.F2,
        CtrlB = (int)(Keys.Control | Keys.B),
        CtrlDel = (int)(Keys.Control | Keys.Delete),
        CtrlE = (int)(Keys.Control | Keys.E),
        CtrlF = (int)(Keys.Control | Keys.F),
        CtrlG = (int)(Keys.Control | Keys.G),
        CtrlH = (int)(Keys.Control | Keys.H),
        CtrlI = (int)(Keys.Control | Keys.I),
        CtrlL = (int)(Keys.Control | Keys.L),
        CtrlM = (int)(Keys.Control | Keys.M),
        CtrlQ = (int)(Keys.Control | Keys.Q),
        CtrlT = (int)(Keys.Control | Keys.T),
        CtrlX = (int)(Keys.Control | Keys.X),
        CtrlShiftA = (int)(Keys.Control | Keys.Shift | Keys.A),
        CtrlShiftD = (int)(Keys.Control | Keys.Shift | Keys.D),
        CtrlShiftE = (int)(Keys.Control | Keys.Shift | Keys.E),
        CtrlShiftI = (int)(Keys.Control | Keys.Shift | Keys.I),
        CtrlShiftL = (int)(Keys.Control | Keys.Shift | Keys.L),
        CtrlShiftP = (int)(Keys.Control | Keys.Shift | Keys.P),
        CtrlShiftQ = (int)(Keys.Control | Keys.Shift | Keys.Q),
        CtrlShiftT = (int)(Keys.Control | Keys.Shift | Keys.T)
    }
    public enum eSliderLabelPosition { Left, Right, Top, Bottom }
    public enum eSplitterStyle { Default, Office2007, Office2010, Mozilla }
    public enum eStyle { Office2007Blue, Office2010Blue, Metro, Office2016, VisualStudio2012Light }
    public enum eStyleBackgroundImage { Stretch, Center, Centered, Tile, BottomRight, TopLeft }
    public enum eStyleBorderType { None, Solid, Dash, Dot }
    public enum eSuperTabStyle { Office2007, Office2010BackstageBlue, OneNote2007, VisualStudio2008Dock, WinMediaPlayer12 }
    public enum eSymbolSet { Default, Awesome, Material }
    public enum eTabStripAlignment { Top, Bottom, Left, Right }
    public enum eTitlePosition { Top, Left }
    public enum eToastGlowColor { Auto, None, Blue, Red, Green, Orange, Yellow }
    public enum eToastPosition { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum eTooltipColor { Default, System, Gray, Lime, Yellow, Fixed, Office2003 }
}

namespace DevComponents.DotNetBar.Controls
{
    public enum eAlertPosition { TopLeft, TopRight, BottomLeft, BottomRight }
    public enum eDesktopAlertColor { Default, Accent, DarkOrange, Green, Red, Yellow }
}

namespace DevComponents.Editors
{
    public enum eHorizontalAlignment { Left, Center, Right }
}
