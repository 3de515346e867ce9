// Stands in for the commercial DevComponents DotNetBar control library: its controls, each over the
// Windows Forms control it resembles and doing that control's work.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    /// <summary>A button; with sub-items it opens them as a menu when clicked.</summary>
    public class ButtonX : Button
    {
        bool isChecked;
        ContextMenuStrip popup;
        readonly ToolTip toolTip = new ToolTip();
        string tooltip;

        public ButtonX()
        {
            SubItems = new SubItemsCollection(null);
        }

        /// <summary>
        /// These style settings are only stored in this stub, and the button keeps the standard
        /// Windows look, unlike DotNetBar, which paints the button in the chosen colour table and
        /// style.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        /// <summary>
        /// The symbol settings are only stored in this stub, and no glyph is drawn, unlike
        /// DotNetBar, which renders the chosen symbol as the button's image.
        /// </summary>
        public string Symbol { get; set; }
        public Color SymbolColor { get; set; }
        public eSymbolSet SymbolSet { get; set; }
        public float SymbolSize { get; set; }
        public eButtonTextAlignment TextAlignment { get; set; }
        public Size ImageFixedSize { get; set; }
        public bool AutoCheckOnClick { get; set; }
        public bool AutoExpandOnClick { get; set; }
        public ePopupSide PopupSide { get; set; }
        public Color TextColor { get => ForeColor; set => ForeColor = value; }
        public SubItemsCollection SubItems { get; }
        public ShapeDescriptor Shape { get; set; }

        public eImagePosition ImagePosition
        {
            get => TextImageRelation == TextImageRelation.ImageAboveText ? eImagePosition.Top
                : TextImageRelation == TextImageRelation.TextAboveImage ? eImagePosition.Bottom
                : TextImageRelation == TextImageRelation.TextBeforeImage ? eImagePosition.Right : eImagePosition.Left;
            set => TextImageRelation = value == eImagePosition.Top ? TextImageRelation.ImageAboveText
                : value == eImagePosition.Bottom ? TextImageRelation.TextAboveImage
                : value == eImagePosition.Right || value == eImagePosition.Far ? TextImageRelation.TextBeforeImage
                : TextImageRelation.ImageBeforeText;
        }

        public string Tooltip
        {
            get => tooltip;
            set { tooltip = value; toolTip.SetToolTip(this, value); }
        }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                // DotNetBar's own renderer draws the checked state, whereas this stub shows it by
                // switching to a flat style with a highlight border and a light steel-blue back
                // colour.
                FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
                if (value) FlatAppearance.BorderColor = SystemColors.Highlight;
                BackColor = value ? Color.LightSteelBlue : SystemColors.Control;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler CheckedChanged;
        public event EventHandler PopupOpen;
        public event EventHandler PopupClose;

        protected override void OnClick(EventArgs e)
        {
            if (AutoCheckOnClick) Checked = !Checked;
            if (SubItems.Count > 0)
            {
                var args = new PopupOpenEventArgs();
                PopupOpen?.Invoke(this, args);
                if (!args.Cancel)
                {
                    popup?.Dispose();
                    popup = new ContextMenuStrip();
                    BaseItem.SetupMenu(popup.Items, SubItems);
                    popup.Closed += (s, a) => PopupClose?.Invoke(this, EventArgs.Empty);
                    if (PopupSide == ePopupSide.Right) popup.Show(this, new Point(Width, 0));
                    else popup.Show(this, new Point(0, Height));
                }
            }
            base.OnClick(e);
        }
    }

    /// <summary>A label.</summary>
    public class LabelX : BaseItemControl
    {
        public Color SingleLineColor { get; set; }
        /// <summary>
        /// In this stub the symbol settings and SingleLineColor are only kept, and the label shows
        /// plain text, unlike DotNetBar's LabelX, which draws the symbol and the line.
        /// </summary>
        public string Symbol { get; set; }
        public Color SymbolColor { get; set; }
        public eSymbolSet SymbolSet { get; set; }
        public float SymbolSize { get; set; }
        public ContentAlignment TextAlignment { get => TextAlign; set => TextAlign = value; }
    }

    /// <summary>A panel.</summary>
    public class PanelEx : Panel
    {
        /// <summary>
        /// These styles are only stored in this stub, and the panel paints as a plain Panel, unlike
        /// DotNetBar, which fills and borders PanelEx from its Style and switches to the mouse-over
        /// and mouse-down styles.
        /// </summary>
        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color CanvasColor { get; set; }
        public Color DisabledBackColor { get; set; }
    }

    public delegate void ExpandChangeEventHandler(object sender, ExpandedChangeEventArgs e);

    public class ExpandedChangeEventArgs : EventArgs
    {
        public ExpandedChangeEventArgs(bool newExpandedState) { NewExpandedState = newExpandedState; }
        public bool NewExpandedState { get; }
    }

    /// <summary>A panel with a title bar; clicking the title (or setting Expanded) folds it to the title.</summary>
    public class ExpandablePanel : Panel
    {
        readonly Label title;
        bool expanded = true;
        Rectangle expandedBounds;

        public ExpandablePanel()
        {
            title = new Label { Dock = DockStyle.Top, Height = 26, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlDark, ForeColor = SystemColors.ControlLightLight };
            title.Click += (s, e) => { if (ExpandOnTitleClick) Expanded = !Expanded; };
            Controls.Add(title);
        }

        /// <summary>
        /// TitleStyle is ignored in this stub, and the title keeps the fixed colours set in the
        /// constructor, unlike DotNetBar, which paints the title from TitleStyle.
        /// </summary>
        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle TitleStyle { get; } = new ItemStyle();
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color CanvasColor { get; set; }
        public Color DisabledBackColor { get; set; }
        public bool HideControlsWhenCollapsed { get; set; }
        public bool ExpandOnTitleClick { get; set; }

        public int TitleHeight { get => title.Height; set => title.Height = value; }
        public string TitleText { get => title.Text; set => title.Text = value; }

        public Rectangle ExpandedBounds
        {
            get => expandedBounds;
            set => expandedBounds = value;
        }

        public bool Expanded
        {
            get => expanded;
            set
            {
                if (expanded == value) return;
                var args = new ExpandedChangeEventArgs(value);
                expanded = value;
                if (!value) { expandedBounds = Bounds; Height = title.Height; }
                else if (!expandedBounds.IsEmpty) Height = Math.Max(expandedBounds.Height, contentBottom());
                foreach (Control control in Controls)
                    if (control != title && HideControlsWhenCollapsed) control.Visible = value;
                ExpandedChanged?.Invoke(this, args);
            }
        }

        public event ExpandChangeEventHandler ExpandedChanged;

        /// <summary>The bottom of the lowest child below the title: an expanded panel opens at least that far, so each of its controls can be reached.</summary>
        int contentBottom()
        {
            int bottom = 0;
            foreach (Control control in Controls)
                if (control != title) bottom = Math.Max(bottom, control.Bottom + control.Margin.Bottom);
            return bottom;
        }

        /// <summary>Keeps the title docked first, so that a filling child sits under it.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != title) title.SendToBack();
        }
    }

    /// <summary>A splitter that can fold away the control it sizes.</summary>
    public class ExpandableSplitter : Splitter
    {
        bool expanded = true;

        public Control ExpandableControl { get; set; }
        /// <summary>
        /// The style and all the colour settings below are only stored in this stub, and it draws
        /// as a plain Splitter with no grip or expand arrow. It folds on a double click, unlike
        /// DotNetBar, which draws these parts in the given colours and folds on a click of its
        /// expand button.
        /// </summary>
        public eSplitterStyle Style { get; set; }
        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public Color ExpandFillColor { get; set; }
        public eColorSchemePart ExpandFillColorSchemePart { get; set; }
        public Color ExpandLineColor { get; set; }
        public eColorSchemePart ExpandLineColorSchemePart { get; set; }
        public Color GripDarkColor { get; set; }
        public eColorSchemePart GripDarkColorSchemePart { get; set; }
        public Color GripLightColor { get; set; }
        public eColorSchemePart GripLightColorSchemePart { get; set; }
        public Color HotBackColor { get; set; }
        public Color HotBackColor2 { get; set; }
        public eColorSchemePart HotBackColor2SchemePart { get; set; }
        public eColorSchemePart HotBackColorSchemePart { get; set; }
        public Color HotExpandFillColor { get; set; }
        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
        public Color HotExpandLineColor { get; set; }
        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
        public Color HotGripDarkColor { get; set; }
        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
        public Color HotGripLightColor { get; set; }
        public eColorSchemePart HotGripLightColorSchemePart { get; set; }

        public bool Expanded
        {
            get => expanded;
            set
            {
                if (expanded == value) return;
                expanded = value;
                if (ExpandableControl != null) ExpandableControl.Visible = value;
                ExpandedChanged?.Invoke(this, new ExpandedChangeEventArgs(value));
            }
        }

        public event ExpandChangeEventHandler ExpandedChanged;

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            Expanded = !Expanded;
        }
    }

    /// <summary>A button that picks a colour with the colour dialog and shows it.</summary>
    public class ColorPickerButton : ButtonX
    {
        Color selectedColor;

        public Rectangle SelectedColorImageRectangle { get; set; }

        public Color SelectedColor
        {
            get => selectedColor;
            set
            {
                if (selectedColor == value) return;
                selectedColor = value;
                Invalidate();
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler SelectedColorChanged;

        protected override void OnClick(EventArgs e)
        {
            using (var dialog = new ColorDialog { Color = selectedColor, FullOpen = true })
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK) SelectedColor = dialog.Color;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle swatch = SelectedColorImageRectangle.IsEmpty ? new Rectangle(4, Height - 8, Width - 8, 4) : SelectedColorImageRectangle;
            using (var brush = new SolidBrush(selectedColor)) e.Graphics.FillRectangle(brush, swatch);
        }
    }

    public class SuperTabStripSelectedTabChangedEventArgs : EventArgs
    {
        public SuperTabStripSelectedTabChangedEventArgs(BaseItem oldValue, BaseItem newValue) { OldValue = oldValue; NewValue = newValue; }
        public BaseItem OldValue { get; }
        public BaseItem NewValue { get; }
    }

    /// <summary>A tab of a super tab control; its page is the attached panel.</summary>
    public class SuperTabItem : BaseItem
    {
        Control attachedControl;

        public Control AttachedControl
        {
            get => attachedControl;
            set { attachedControl = value; if (value is SuperTabControlPanel panel) panel.TabItem = this; if (value != null) value.Text = Text; OnVisibleChanged(); }
        }

        public Image Image { get; set; }
        public Color TextColor { get; set; }

        protected override Control CreateView() => null;

        protected override void OnTextChanged(EventArgs e)
        {
            if (attachedControl != null) attachedControl.Text = Text;
            base.OnTextChanged(e);
        }
    }

    /// <summary>The page of a super tab.</summary>
    public class SuperTabControlPanel : TabPage
    {
        SuperTabItem tabItem;

        public eStyleBackgroundImage BackgroundImagePosition { get; set; }

        public SuperTabItem TabItem
        {
            get => tabItem;
            set { tabItem = value; if (value != null) Text = value.Text; }
        }
    }

    /// <summary>The box of buttons at the end of a super tab strip; kept, not drawn.</summary>
    public class SuperTabControlBox
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public BaseItem CloseBox { get; } = new BaseItem();
        public BaseItem MenuBox { get; } = new BaseItem();
        public SubItemsCollection SubItems { get; } = new SubItemsCollection(null);
    }

    /// <summary>A tab control whose tabs are super tab items.</summary>
    public class SuperTabControl : TabControl, ISupportInitialize
    {
        SuperTabItem lastSelected;

        public void BeginInit() { }
        public void EndInit() { }

        public SuperTabControl()
        {
            Tabs = new SubItemsCollection(null) { Changed = OrderPages };
        }

        readonly System.Collections.Generic.Dictionary<TabPage, ButtonItem> buttonPages = new System.Collections.Generic.Dictionary<TabPage, ButtonItem>();

        /// <summary>The page that stands for a button among the tabs: it is never selected, a click on its tab runs the button.</summary>
        TabPage PageOf(ButtonItem button)
        {
            TabPage page = buttonPages.FirstOrDefault(p => p.Value == button).Key;
            if (page == null)
            {
                page = new TabPage(button.Text);
                button.TextChanged += (s, e) => page.Text = button.Text;
                buttonPages.Add(page, button);
                TabPages.Add(page);
            }
            return page;
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            if (e.TabPage != null && buttonPages.ContainsKey(e.TabPage)) e.Cancel = true;
            else base.OnSelecting(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            for (int i = 0; i < TabCount; i++)
                if (GetTabRect(i).Contains(e.Location) && buttonPages.TryGetValue(TabPages[i], out ButtonItem button))
                    button.ClickedByUser(null);
        }

        readonly System.Collections.Generic.HashSet<TabPage> hiddenPages = new System.Collections.Generic.HashSet<TabPage>();

        void TabChanged(object sender, EventArgs e) => OrderPages();

        /// <summary>Puts the pages in the order of their tabs; a tab's page stands only while the tab is visible,
        /// and the order is made again when a tab is shown, hidden or given its page.</summary>
        void OrderPages()
        {
            int index = 0;
            foreach (BaseItem item in Tabs)
            {
                item.VisibleChanged -= TabChanged;
                item.VisibleChanged += TabChanged;
                TabPage page = item is ButtonItem button ? PageOf(button) : (item as SuperTabItem)?.AttachedControl as TabPage;
                if (page == null || !(TabPages.Contains(page) || hiddenPages.Contains(page))) continue;
                if (!item.Visible) { TabPages.Remove(page); hiddenPages.Add(page); continue; }
                hiddenPages.Remove(page);
                if (TabPages.IndexOf(page) != index)
                {
                    TabPages.Remove(page);
                    TabPages.Insert(index, page);
                }
                index++;
            }
        }

        public SubItemsCollection Tabs { get; }
        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        public bool ReorderTabsEnabled { get; set; }
        public int TabHorizontalSpacing { get; set; }
        public int TabVerticalSpacing { get; set; }
        public eSuperTabStyle TabStyle { get; set; }
        public ItemPadding ItemPadding { get; } = new ItemPadding();
        public eTabStripAlignment TabAlignment { get => (eTabStripAlignment)(int)Alignment; set => Alignment = (TabAlignment)(int)value; }

        public new SuperTabItem SelectedTab
        {
            get => (base.SelectedTab as SuperTabControlPanel)?.TabItem;
            set { if (value?.AttachedControl is TabPage page) base.SelectedTab = page; }
        }

        public int SelectedTabIndex
        {
            get => SelectedIndex;
            set => SelectedIndex = value;
        }

        public new event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SuperTabItem current = SelectedTab;
            SuperTabItem old = lastSelected;
            lastSelected = current;
            SelectedTabChanged?.Invoke(this, new SuperTabStripSelectedTabChangedEventArgs(old, current));
        }
    }

    public class ItemPadding
    {
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }

    public class RadialMenuColorTable
    {
        public Color RadialMenuBackground { get; set; }
        public Color RadialMenuInactiveBorder { get; set; }
    }

    public class RadialMenuItem : ButtonItem
    {
        public RadialMenuItem() { }
        public RadialMenuItem(string name, string text) : base(name, text) { }
        public Color TextColor { get; set; }
    }

    /// <summary>A round button that opens its items as a menu around the pointer; the menu is a plain context menu here.</summary>
    public class RadialMenu : Control
    {
        readonly ContextMenuStrip menu = new ContextMenuStrip();
        bool isOpen;

        public RadialMenu()
        {
            Items = new SubItemsCollection(null);
            Size = new Size(28, 28);
            menu.Closed += (s, e) => { isOpen = false; MenuClosed?.Invoke(this, EventArgs.Empty); };
        }

        public SubItemsCollection Items { get; }
        public RadialMenuColorTable Colors { get; } = new RadialMenuColorTable();
        /// <summary>
        /// Diameter is only stored in this stub, because the items open as a plain context menu,
        /// unlike DotNetBar, which lays the open radial menu out at this diameter.
        /// </summary>
        public int Diameter { get; set; } = 180;
        public int SubMenuEdgeWidth { get; set; }
        public bool CloseMenuOnAppDeactivate { get; set; }
        public string Symbol { get; set; }
        public float SymbolSize { get; set; }

        public bool IsOpen
        {
            get => isOpen;
            set
            {
                if (value == isOpen) return;
                if (value) Open(PointToClient(Cursor.Position)); else menu.Close();
            }
        }

        public event EventHandler ItemClick;
        public event EventHandler MenuOpened;
        public event EventHandler MenuClosed;

        void Open(Point at)
        {
            menu.Items.Clear();
            foreach (BaseItem item in Items.Where(i => i.Visible))
            {
                var entry = new ToolStripMenuItem(item.Text, (item as ButtonItem)?.Image) { Enabled = item.Enabled };
                BaseItem clicked = item;
                entry.Click += (s, e) => { clicked.RaiseClick(); ItemClick?.Invoke(clicked, EventArgs.Empty); };
                menu.Items.Add(entry);
            }
            isOpen = true;
            MenuOpened?.Invoke(this, EventArgs.Empty);
            menu.Show(this, at);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Open(new Point(Width / 2, Height / 2));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var brush = new SolidBrush(Colors.RadialMenuBackground.IsEmpty ? SystemColors.Control : Colors.RadialMenuBackground))
                e.Graphics.FillEllipse(brush, 1, 1, Width - 3, Height - 3);
            using (var pen = new Pen(Colors.RadialMenuInactiveBorder.IsEmpty ? SystemColors.ControlDark : Colors.RadialMenuInactiveBorder))
                e.Graphics.DrawEllipse(pen, 1, 1, Width - 3, Height - 3);
        }
    }

    /// <summary>The base of the item controls; over a Label, as its one user here is LabelX.</summary>
    public class BaseItemControl : Label
    {
        public eDotNetBarStyle Style { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A text box with a watermark and optional custom buttons (kept).</summary>
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public Editors.InputButtonSettings ButtonCustom { get; } = new Editors.InputButtonSettings();
        public Editors.InputButtonSettings ButtonCustom2 { get; } = new Editors.InputButtonSettings();
        public Color DisabledBackColor { get; set; }
        public bool PreventEnterBeep { get; set; }
        /// <summary>
        /// The watermark settings and the custom-button settings are only kept in this stub.
        /// Nothing is drawn in an empty box, unlike DotNetBar, which shows the watermark text while
        /// the box is empty.
        /// </summary>
        public string WatermarkText { get; set; }
        public Color WatermarkColor { get; set; }
    }

    /// <summary>A check box or, in radio-button style, a radio button among its siblings.</summary>
    public class CheckBoxX : CheckBox
    {
        eCheckBoxStyle checkBoxStyle;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public object CheckValue { get; set; }
        public Color TextColor { get => ForeColor; set => ForeColor = value; }

        public eCheckBoxStyle CheckBoxStyle
        {
            get => checkBoxStyle;
            set { checkBoxStyle = value; AutoCheck = value == eCheckBoxStyle.CheckBox; }
        }

        protected override void OnClick(EventArgs e)
        {
            if (checkBoxStyle == eCheckBoxStyle.RadioButton && !Checked) Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && checkBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
                foreach (CheckBoxX other in Parent.Controls.OfType<CheckBoxX>())
                    if (other != this && other.CheckBoxStyle == eCheckBoxStyle.RadioButton) other.Checked = false;
            base.OnCheckedChanged(e);
        }
    }

    /// <summary>An on/off switch over a check box.</summary>
    public class SwitchButton : CheckBox
    {
        string onText = "ON", offText = "OFF";

        public SwitchButton()
        {
            // In this stub the switch is a toggle-style check box that shows OnText or OffText.
            // SwitchWidth is never used, unlike DotNetBar, which draws a sliding switch with
            // separate on and off parts.
            Appearance = Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
            UpdateText();
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public string OnText { get => onText; set { onText = value; UpdateText(); } }
        public string OffText { get => offText; set { offText = value; UpdateText(); } }
        public int SwitchWidth { get; set; }
        public object SuperTooltip { get; set; }

        public bool Value
        {
            get => Checked;
            set => Checked = value;
        }

        public object ValueObject
        {
            get => Checked ? "Y" : "N";
            set => Checked = value is bool b ? b : Equals(value, "Y");
        }

        public event EventHandler ValueChanged;

        void UpdateText() { Text = Checked ? onText : offText; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            UpdateText();
            base.OnCheckedChanged(e);
            ValueChanged?.Invoke(this, e);
        }
    }

    /// <summary>A combo box whose items may be ComboItems.</summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }
        /// <summary>
        /// WatermarkText is only stored in this stub and is never drawn, unlike DotNetBar, which
        /// shows it while no item is selected and no text is entered.
        /// </summary>
        public string WatermarkText { get; set; }
        public Color DisabledBackColor { get; set; }

        /// <summary>Draws each item's text when the combo is owner-drawn (as the designer sets it), then lets handlers draw over it.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                e.DrawBackground();
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                e.DrawFocusRectangle();
            }
            base.OnDrawItem(e);
        }
    }

    /// <summary>A slider over a track bar, with its label beside it.</summary>
    public class Slider : Control
    {
        readonly TrackBar track;
        readonly Label label;
        bool labelVisible = true;
        int labelWidth = 38;

        public Slider()
        {
            label = new Label { Dock = DockStyle.Left, Width = labelWidth, TextAlign = ContentAlignment.MiddleLeft };
            track = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.None, AutoSize = false, Maximum = 100 };
            track.ValueChanged += (s, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
            track.MouseUp += (s, e) => OnMouseUp(e);
            Controls.Add(track);
            Controls.Add(label);
            Size = new Size(150, 24);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public Color TextColor { get => label.ForeColor; set => label.ForeColor = value; }

        public int Value
        {
            get => track.Value;
            set => track.Value = Math.Max(track.Minimum, Math.Min(track.Maximum, value));
        }

        public int Minimum { get => track.Minimum; set => track.Minimum = value; }
        public int Maximum { get => track.Maximum; set => track.Maximum = value; }
        public int Step { get => track.SmallChange; set => track.SmallChange = value; }

        public eOrientation SliderOrientation
        {
            get => track.Orientation == System.Windows.Forms.Orientation.Vertical ? eOrientation.Vertical : eOrientation.Horizontal;
            set => track.Orientation = value == eOrientation.Vertical ? System.Windows.Forms.Orientation.Vertical : System.Windows.Forms.Orientation.Horizontal;
        }

        public bool LabelVisible
        {
            get => labelVisible;
            set { labelVisible = value; label.Visible = value; }
        }

        public int LabelWidth
        {
            get => labelWidth;
            set { labelWidth = value; label.Width = value; }
        }

        /// <summary>
        /// LabelPosition is ignored in this stub, and the label always stays docked on the left,
        /// unlike DotNetBar, which places it by this setting.
        /// </summary>
        public eSliderLabelPosition LabelPosition { get; set; }

        public override string Text
        {
            get => base.Text;
            set { base.Text = value; label.Text = value; }
        }

        public event EventHandler ValueChanged;
    }

    /// <summary>A spinning progress display.</summary>
    public class CircularProgress : Control
    {
        readonly Timer timer = new Timer { Interval = 80 };
        bool isRunning;
        int step;

        public CircularProgress()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            timer.Tick += (s, e) => { step = (step + 1) % 12; Invalidate(); };
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public Color ProgressColor { get; set; } = Color.DodgerBlue;
        public int Value { get; set; }

        public bool IsRunning
        {
            get => isRunning;
            set
            {
                isRunning = value;
                timer.Enabled = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!isRunning) return;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            float size = Math.Min(Width, Height) - 4;
            var center = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < 12; i++)
            {
                double angle = (i * 30 - 90) * Math.PI / 180;
                int alpha = 40 + 215 * ((i - step + 12) % 12) / 11;
                float r = size / 2, dot = Math.Max(2, size / 8);
                using (var brush = new SolidBrush(Color.FromArgb(alpha, ProgressColor)))
                    e.Graphics.FillEllipse(brush, center.X + (float)Math.Cos(angle) * (r - dot) - dot / 2, center.Y + (float)Math.Sin(angle) * (r - dot) - dot / 2, dot, dot);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A straight line across the control.</summary>
    public class Line : Control
    {
        bool vertical;

        public Line() => SetStyle(ControlStyles.SupportsTransparentBackColor, true);

        public DashStyle DashStyle { get; set; }
        public int Thickness { get; set; } = 1;
        public bool VerticalLine { get => vertical; set { vertical = value; Invalidate(); } }
        public Color LineColor { get => ForeColor; set => ForeColor = value; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(ForeColor, Thickness) { DashStyle = DashStyle })
            {
                if (vertical) e.Graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
                else e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
            }
        }
    }

    /// <summary>A bar that shows a warning text with an options link and a close button.</summary>
    public class WarningBox : Panel
    {
        readonly Label text;
        readonly LinkLabel options;
        readonly Button close;

        public WarningBox()
        {
            close = new Button { Dock = DockStyle.Right, Width = 24, Text = "×", FlatStyle = FlatStyle.Flat };
            close.Click += (s, e) => Visible = false;
            options = new LinkLabel { Dock = DockStyle.Right, AutoSize = true, TextAlign = ContentAlignment.MiddleRight };
            text = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            Controls.Add(text);
            Controls.Add(options);
            Controls.Add(close);
            BackColor = Color.LightYellow;
            Height = 30;
        }

        public override string Text
        {
            get => text.Text;
            set => text.Text = value;
        }

        public string OptionsText { get => options.Text; set => options.Text = value; }
        public bool OptionsButtonVisible { get => options.Visible; set => options.Visible = value; }
        public bool CloseButtonVisible { get => close.Visible; set => close.Visible = value; }
        /// <summary>
        /// Image is only stored in this stub, and the bar shows no picture beside the text, unlike
        /// DotNetBar, which draws it at the left of the warning.
        /// </summary>
        public Image Image { get; set; }
    }

}

namespace DevComponents.DotNetBar.Rendering
{
    using System.Drawing;

    /// <summary>One colour of an item style (a colour, or a part of the colour scheme).</summary>
    public class ColorEx
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
        public int Alpha { get; set; } = 255;
    }

    /// <summary>The look of a panel or a panel's title.</summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public StringAlignment LineAlignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public int BorderWidth { get; set; }
        public int GradientAngle { get; set; }
        public Font Font { get; set; }
        public eCornerType CornerType { get; set; }
    }
}
