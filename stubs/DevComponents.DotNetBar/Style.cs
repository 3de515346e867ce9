// Stands in for the commercial DevComponents DotNetBar control library: styling objects
// (element styles, super tooltips, the style manager, color tables). They keep what is set and
// need do nothing else; SuperTooltip also shows the tooltip's header and body as a plain tooltip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ElementStyle : Component
    {
        public string Class { get; set; } = "";
        public string Name { get; set; }
        public eCornerType CornerType { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public Color BorderColor { get; set; }
        public eStyleBorderType Border { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public int BorderWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public Color BorderBottomColor { get; set; }
        public Color TextColor { get; set; }
        public Image BackgroundImage { get; set; }
        public eStyleBackgroundImage BackgroundImagePosition { get; set; }
        public Font Font { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
    }

    public enum eStyleTextAlignment { Near, Center, Far }

    /// <summary>The header, body and footer of a super tooltip.</summary>
    public class SuperTooltipInfo
    {
        public SuperTooltipInfo() { }
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText; FooterText = footerText; BodyText = bodyText;
            BodyImage = bodyImage; FooterImage = footerImage; Color = color;
        }
        public string HeaderText { get; set; }
        public string FooterText { get; set; }
        public string BodyText { get; set; }
        public Image BodyImage { get; set; }
        public Image FooterImage { get; set; }
        public eTooltipColor Color { get; set; }
        public override string ToString()
        {
            string text = HeaderText ?? "";
            if (!string.IsNullOrEmpty(BodyText)) text = text.Length > 0 ? text + "\n" + BodyText : BodyText;
            return text;
        }
    }

    /// <summary>Keeps a super tooltip for each control or item; a control's is shown as a plain tooltip.</summary>
    public class SuperTooltip : Component
    {
        readonly ToolTip toolTip = new ToolTip();

        public SuperTooltip() { }
        public SuperTooltip(IContainer container) : this() { container?.Add(this); }

        public string LicenseKey { get; set; }
        public SuperTooltipInfo DefaultTooltipSettings { get; set; }

        public void SetSuperTooltip(object component, SuperTooltipInfo info)
        {
            if (component == null) return;
            string text = info?.ToString() ?? "";
            // Footer text, images and color are dropped, and only the header and body appear as a
            // plain WinForms tooltip, unlike DotNetBar, which draws a formatted tooltip with all
            // those parts; for a BaseItem the text is stored only when its Tooltip is still empty.
            if (component is Control control) toolTip.SetToolTip(control, text);
            else if (component is BaseItem item && string.IsNullOrEmpty(item.Tooltip)) item.SuperTooltipText = text;
        }
    }

    /// <summary>The application-wide style; kept, not drawn.</summary>
    public class StyleManager : Component
    {
        public StyleManager() { }
        public StyleManager(IContainer container) : this() { container?.Add(this); }

        public eStyle ManagerStyle { get; set; }
        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }

    }

    public abstract class ShapeDescriptor { }

    public class RoundRectangleShapeDescriptor : ShapeDescriptor
    {
        public RoundRectangleShapeDescriptor() { }
        public RoundRectangleShapeDescriptor(int cornerSize) { TopLeft = TopRight = BottomLeft = BottomRight = cornerSize; }
        public RoundRectangleShapeDescriptor(int topLeft, int topRight, int bottomLeft, int bottomRight)
        { TopLeft = topLeft; TopRight = topRight; BottomLeft = bottomLeft; BottomRight = bottomRight; }
        public int TopLeft { get; set; }
        public int TopRight { get; set; }
        public int BottomLeft { get; set; }
        public int BottomRight { get; set; }
    }

    public class EllipticalShapeDescriptor : ShapeDescriptor { }
}

namespace DevComponents.DotNetBar.Ribbon
{
    /// <summary>The texts of the ribbon's own menus and dialogs.</summary>
    public class RibbonSystemText
    {
        public string MaximizeRibbonText { get; set; }
        public string MinimizeRibbonText { get; set; }
        public string QatAddItemText { get; set; }
        public string QatCustomizeMenuLabel { get; set; }
        public string QatCustomizeText { get; set; }
        public string QatDialogAddButton { get; set; }
        public string QatDialogCancelButton { get; set; }
        public string QatDialogCaption { get; set; }
        public string QatDialogCategoriesLabel { get; set; }
        public string QatDialogOkButton { get; set; }
        public string QatDialogPlacementCheckbox { get; set; }
        public string QatDialogRemoveButton { get; set; }
        public string QatPlaceAboveRibbonText { get; set; }
        public string QatPlaceBelowRibbonText { get; set; }
        public string QatRemoveItemText { get; set; }
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    using System.Drawing;

    public class MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor) { CanvasColor = canvasColor; BaseColor = baseColor; }
        public Color CanvasColor { get; set; }
        public Color BaseColor { get; set; }
    }
}
