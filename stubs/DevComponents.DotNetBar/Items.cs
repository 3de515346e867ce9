// Stands in for the commercial DevComponents DotNetBar control library: the items that ribbons,
// bars, containers and menus hold. Each item keeps its state and builds a plain Windows Forms
// control (its view) that shows its Text or image and raises the item's events as a user would.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>The items of an item, bar or ribbon; tells its owner when it changes.</summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        readonly BaseItem parent;
        internal Action Changed;

        public SubItemsCollection(BaseItem parent) { this.parent = parent; }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items) Add(item);
        }

        public BaseItem this[string name] => this.FirstOrDefault(i => i.Name == name);

        public bool Contains(string name) => this.Any(i => i.Name == name);

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            item.Parent = parent;
            Changed?.Invoke();
        }

        protected override void SetItem(int index, BaseItem item)
        {
            base.SetItem(index, item);
            item.Parent = parent;
            Changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            Changed?.Invoke();
        }

        protected override void ClearItems()
        {
            foreach (BaseItem item in this) item.Parent = null;
            base.ClearItems();
            Changed?.Invoke();
        }
    }

    /// <summary>The base of every item.</summary>
    public class BaseItem : Component
    {
        internal static readonly ToolTip ItemToolTip = new ToolTip();

        string text = "";
        bool visible = true;
        bool enabled = true;
        string tooltip;
        string superTooltipText;
        Control view;

        public BaseItem()
        {
            SubItems = new SubItemsCollection(this);
            SubItems.Changed = OnSubItemsChanged;
        }

        string name;

        public string Name { get => name; set { name = value; UpdateView(); } }
        public bool GlobalItem { get; set; }
        public object Tag { get; set; }
        public bool BeginGroup { get; set; }
        public bool CanCustomize { get; set; }
        public bool Stretch { get; set; }
        public eItemAlignment ItemAlignment { get; set; }
        /// <summary>
        /// Only stored: this stub shows no key tips, whereas a DotNetBar ribbon shows them when Alt
        /// is pressed.
        /// </summary>
        public string KeyTips { get; set; }
        public bool AutoCollapseOnClick { get; set; } = true;
        /// <summary>
        /// Only stored: pressing a listed shortcut does nothing in this stub, whereas in DotNetBar
        /// it raises the item's Click.
        /// </summary>
        public List<eShortcut> Shortcuts { get; } = new List<eShortcut>();
        public SubItemsCollection SubItems { get; }
        public BaseItem Parent { get; internal set; }

        public virtual string Text
        {
            get => text;
            set
            {
                value = value ?? "";
                if (text == value) return;
                text = value;
                UpdateView();
                OnTextChanged(EventArgs.Empty);
            }
        }

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                if (view != null) view.Visible = value;
                OnVisibleChanged();
            }
        }

        public virtual bool Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                if (view != null) view.Enabled = value;
            }
        }

        internal string SuperTooltipText
        {
            get => superTooltipText;
            set { superTooltipText = value; UpdateToolTip(); }
        }

        public string Tooltip
        {
            get => tooltip;
            set { tooltip = value; UpdateToolTip(); }
        }

        public event EventHandler Click;
        public event EventHandler TextChanged;

        /// <summary>Raises Click as a user's click would.</summary>
        public void RaiseClick() => OnClick();

        protected virtual void OnClick() => Click?.Invoke(this, EventArgs.Empty);

        protected virtual void OnTextChanged(EventArgs e) => TextChanged?.Invoke(this, e);

        internal event EventHandler VisibleChanged;

        internal virtual void OnVisibleChanged() => VisibleChanged?.Invoke(this, EventArgs.Empty);

        public virtual void Refresh()
        {
            if (view != null) { UpdateView(); view.Invalidate(); }
        }

        protected virtual void OnSubItemsChanged() { }

        internal Control View => view;

        /// <summary>The control that shows this item (made on first use); null when the item shows nothing.</summary>
        internal Control GetView()
        {
            if (view == null || view.IsDisposed)
            {
                view = CreateView();
                if (view != null)
                {
                    view.Visible = visible;
                    view.Enabled = enabled;
                    UpdateView();
                    UpdateToolTip();
                }
            }
            return view;
        }

        protected virtual Control CreateView() => new Label { AutoSize = true, Margin = new Padding(2) };

        /// <summary>Copies the item's state onto its view.</summary>
        protected virtual void UpdateView()
        {
            if (view is Label label) label.Text = Text;
        }

        void UpdateToolTip()
        {
            if (view == null) return;
            string text = !string.IsNullOrEmpty(tooltip) ? tooltip : SuperTooltipText;
            if (!string.IsNullOrEmpty(text)) ItemToolTip.SetToolTip(view, text);
        }

        internal static void SetupMenu(ToolStripItemCollection target, IEnumerable<BaseItem> items)
        {
            foreach (BaseItem item in items)
            {
                if (!item.Visible) continue;
                switch (item)
                {
                    case ItemContainer container:
                        if (target.Count > 0 && container.BeginGroup) target.Add(new ToolStripSeparator());
                        SetupMenu(target, container.SubItems);
                        break;
                    case ButtonItem button:
                        if (target.Count > 0 && button.BeginGroup) target.Add(new ToolStripSeparator());
                        var menuItem = new ToolStripMenuItem(button.ShownText, button.Image)
                        {
                            Enabled = button.Enabled,
                            Checked = button.Checked,
                            ToolTipText = button.Tooltip ?? button.SuperTooltipText
                        };
                        if (button.SubItems.Count > 0) SetupMenu(menuItem.DropDownItems, button.SubItems);
                        else menuItem.Click += (s, e) => button.ClickedByUser(null);
                        target.Add(menuItem);
                        break;
                    case LabelItem label:
                        target.Add(new ToolStripLabel(label.Text) { ForeColor = label.ForeColor.IsEmpty ? SystemColors.GrayText : label.ForeColor });
                        break;
                    default:
                        Control view = item.GetView();
                        if (view != null) target.Add(new ToolStripControlHost(view));
                        break;
                }
            }
        }
    }

    /// <summary>Holds its items in a row or a column.</summary>
    public class ItemContainer : BaseItem
    {
        eOrientation layoutOrientation;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public int ItemSpacing { get; set; }
        public Size MinimumSize { get; set; }
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }
        public bool MultiLine { get; set; }
        public string TitleText { get; set; }
        public Size FixedSize { get; set; }

        public eOrientation LayoutOrientation
        {
            get => layoutOrientation;
            set { layoutOrientation = value; if (View is FlowLayoutPanel flow) flow.FlowDirection = Direction; }
        }

        FlowDirection Direction => layoutOrientation == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;

        /// <summary>
        /// The panel never wraps and puts no spacing between items. ItemSpacing, MultiLine, both
        /// alignments, TitleText and the styles are ignored here, whereas DotNetBar uses them to
        /// lay out and draw the container.
        /// </summary>
        protected override Control CreateView()
        {
            var flow = new FlowLayoutPanel
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                FlowDirection = Direction,
                WrapContents = false,
                Margin = new Padding(0),
                Padding = new Padding(0)
            };
            Fill(flow);
            return flow;
        }

        protected override void UpdateView() { }

        void Fill(FlowLayoutPanel flow)
        {
            flow.SuspendLayout();
            flow.Controls.Clear();
            foreach (BaseItem item in SubItems)
            {
                Control view = item.GetView();
                if (view != null) flow.Controls.Add(view);
            }
            flow.ResumeLayout();
        }

        protected override void OnSubItemsChanged()
        {
            if (View is FlowLayoutPanel flow && !flow.IsDisposed) Fill(flow);
        }
    }

    public class GalleryContainer : ItemContainer
    {
        public bool StretchGallery { get; set; }
        public eTitlePosition TitlePosition { get; set; }
    }

    /// <summary>A button; with sub-items it opens them as a menu when clicked.</summary>
    public class ButtonItem : BaseItem
    {
        Image image;
        bool isChecked;
        eImagePosition imagePosition;
        ContextMenuStrip popup;
        Color foreColor;

        public ButtonItem() { }
        public ButtonItem(string name) : this() { Name = name; }
        public ButtonItem(string name, string text) : this() { Name = name; Text = text; }

        public bool AutoCheckOnClick { get; set; }
        public bool AutoExpandOnClick { get; set; }
        /// <summary>
        /// Only stored: holding the view down does not repeat Click in this stub, unlike DotNetBar,
        /// which repeats it every ClickRepeatInterval while ClickAutoRepeat is set.
        /// </summary>
        public bool ClickAutoRepeat { get; set; }
        public int ClickRepeatInterval { get; set; }
        public eButtonColor ColorTable { get; set; }
        public eButtonStyle ButtonStyle { get; set; }
        public Color BackColor { get; set; }
        public Size ImageFixedSize { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public int ImagePaddingVertical { get; set; }
        public int SubItemsExpandWidth { get; set; }
        /// <summary>
        /// Symbol, SymbolColor, SymbolSet and SymbolSize are only stored, and the button draws no
        /// symbol here, whereas DotNetBar draws the symbol in place of an image.
        /// </summary>
        public string Symbol { get; set; }
        public Color SymbolColor { get; set; }
        public eSymbolSet SymbolSet { get; set; }
        public float SymbolSize { get; set; }
        public ePopupSide PopupSide { get; set; }
        public eHotTrackingStyle HotTrackingStyle { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
        public Size FixedSize { get; set; }
        public ShapeDescriptor Shape { get; set; }
        public bool ShowSubItems { get; set; } = true;

        public Color ForeColor
        {
            get => foreColor;
            set { foreColor = value; UpdateView(); }
        }

        /// <summary>The text the item shows: its name when it has no text (an item drawn only by its image).</summary>
        internal string ShownText => Text.Length > 0 || Name == null ? Text : Name;

        public Image Image
        {
            get => image;
            set { image = value; UpdateView(); }
        }

        public eImagePosition ImagePosition
        {
            get => imagePosition;
            set { imagePosition = value; UpdateView(); }
        }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                UpdateView();
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler CheckedChanged;
        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;
        public event EventHandler PopupClose;
        public event MouseEventHandler MouseDown;
        public event EventHandler EnabledChanged;

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                if (base.Enabled == value) return;
                base.Enabled = value;
                EnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick()
        {
            if (AutoCheckOnClick) Checked = !Checked;
            base.OnClick();
        }

        /// <summary>A user's click on the item's view or menu entry: opens the sub-items, raises Click.</summary>
        internal void ClickedByUser(Control source)
        {
            if (!Enabled) return;
            if (SubItems.Count > 0 && ShowSubItems && source != null) ShowPopup(source);
            OnClick();
        }

        void ShowPopup(Control source)
        {
            var args = new PopupOpenEventArgs();
            PopupOpen?.Invoke(this, args);
            if (args.Cancel) return;
            popup?.Dispose();
            popup = new ContextMenuStrip();
            SetupMenu(popup.Items, SubItems);
            popup.Closed += (s, e) => PopupClose?.Invoke(this, EventArgs.Empty);
            if (PopupSide == ePopupSide.Right) popup.Show(source, new Point(source.Width, 0));
            else popup.Show(source, new Point(0, source.Height));
        }

        protected override Control CreateView()
        {
            var button = new Button
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                FlatStyle = FlatStyle.Flat,
                MinimumSize = new Size(24, 24),
                Margin = new Padding(1),
                UseVisualStyleBackColor = false
            };
            button.FlatAppearance.BorderSize = 1;
            button.Click += (s, e) => ClickedByUser(button);
            button.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
            return button;
        }

        protected override void UpdateView()
        {
            if (!(View is Button button)) return;
            button.Text = ShownText;
            button.Image = image;
            button.TextImageRelation = imagePosition == eImagePosition.Top ? TextImageRelation.ImageAboveText
                : imagePosition == eImagePosition.Bottom ? TextImageRelation.TextAboveImage
                : imagePosition == eImagePosition.Right || imagePosition == eImagePosition.Far ? TextImageRelation.TextBeforeImage
                : TextImageRelation.ImageBeforeText;
            if (!foreColor.IsEmpty) button.ForeColor = foreColor;
            button.BackColor = isChecked ? Color.LightSteelBlue : SystemColors.Control;
            button.FlatAppearance.BorderColor = isChecked ? SystemColors.Highlight : SystemColors.ControlDark;
        }
    }

    /// <summary>The application button of a ribbon (its "File" menu).</summary>
    public class Office2007StartButton : ButtonItem
    {
        Control backstageTab;

        /// <summary>The backstage view the button shows over the window (in place of a menu); hidden until then.</summary>
        public Control BackstageTab
        {
            get => backstageTab;
            set { backstageTab = value; if (value != null) value.Visible = false; }
        }

        protected override void OnClick()
        {
            Control backstage = BackstageTab;
            if (backstage?.Parent != null)
            {
                Control host = backstage.Parent;
                int top = View != null && View.FindForm() == host.FindForm() ? host.PointToClient(View.PointToScreen(new Point(0, View.Height))).Y : 0;
                backstage.Bounds = new Rectangle(0, Math.Max(0, top), host.ClientSize.Width, Math.Max(0, host.ClientSize.Height - top));
                backstage.Visible = !backstage.Visible;
                if (backstage.Visible) backstage.BringToFront();
            }
            base.OnClick();
        }
    }

    /// <summary>The quick-access toolbar's customize entry; shows nothing here.</summary>
    public class QatCustomizeItem : BaseItem
    {
        protected override Control CreateView() => null;
    }

    public class LabelItem : BaseItem
    {
        Color foreColor, backColor;
        int width;

        public LabelItem() { }
        public LabelItem(string name, string text) : this() { Name = name; Text = text; }

        /// <summary>
        /// Borders, SingleLineColor, TextAlignment, Image, ImagePosition, Height and Symbol are
        /// only stored. The label view shows just the text, padding, colours, font and width,
        /// whereas DotNetBar draws these properties as well.
        /// </summary>
        public eBorderSide BorderSide { get; set; }
        public eBorderType BorderType { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public Color SingleLineColor { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public Image Image { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public int Height { get; set; }
        public string Symbol { get; set; }
        public Color SymbolColor { get; set; }
        public Font Font { get; set; }

        public int Width
        {
            get => width;
            set { width = value; UpdateView(); }
        }

        public Color ForeColor
        {
            get => foreColor;
            set { foreColor = value; UpdateView(); }
        }

        public Color BackColor
        {
            get => backColor;
            set { backColor = value; UpdateView(); }
        }

        protected override void UpdateView()
        {
            if (!(View is Label label)) return;
            label.Text = Text;
            label.Padding = new Padding(PaddingLeft, PaddingTop, PaddingRight, PaddingBottom);
            if (!foreColor.IsEmpty) label.ForeColor = foreColor;
            if (!backColor.IsEmpty) label.BackColor = backColor;
            if (Font != null) label.Font = Font;
            label.AutoSize = width <= 0;
            if (width > 0) label.Width = width;
        }
    }

    /// <summary>An item that hosts a text box.</summary>
    public class TextBoxItem : BaseItem
    {
        public TextBoxItem()
        {
            TextBox = new Controls.TextBoxX { Width = 120, Margin = new Padding(2) };
            TextBox.TextChanged += (s, e) => base.Text = TextBox.Text;
            TextBox.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            TextBox.LostFocus += (s, e) => LostFocus?.Invoke(this, e);
            TextBox.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
        }

        public Controls.TextBoxX TextBox { get; }

        public override string Text
        {
            get => TextBox.Text;
            set => TextBox.Text = value ?? "";
        }

        public int TextBoxWidth { get => TextBox.Width; set => TextBox.Width = value; }
        public string WatermarkText { get => TextBox.WatermarkText; set => TextBox.WatermarkText = value; }
        /// <summary>
        /// Only stored: this colour never reaches the text box's watermark here, whereas DotNetBar
        /// draws the watermark in it.
        /// </summary>
        public Color WatermarkColor { get; set; }
        public string Caption { get; set; }
        public int SelectionLength { get => TextBox.SelectionLength; set => TextBox.SelectionLength = value; }
        public int SelectionStart { get => TextBox.SelectionStart; set => TextBox.SelectionStart = value; }

        public event KeyEventHandler KeyDown;
        public event EventHandler LostFocus;
        public event MouseEventHandler MouseDown;

        protected override Control CreateView() => TextBox;
        protected override void UpdateView() { }
    }

    /// <summary>An item that hosts a combo box.</summary>
    public class ComboBoxItem : BaseItem
    {
        public ComboBoxItem()
        {
            ComboBoxEx = new Controls.ComboBoxEx { Width = 120, Margin = new Padding(2) };
            ComboBoxEx.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            ComboBoxEx.TextChanged += (s, e) => base.Text = ComboBoxEx.Text;
        }

        public Controls.ComboBoxEx ComboBoxEx { get; }
        public ComboBox.ObjectCollection Items => ComboBoxEx.Items;
        public int SelectedIndex { get => ComboBoxEx.SelectedIndex; set => ComboBoxEx.SelectedIndex = value; }
        public object SelectedItem { get => ComboBoxEx.SelectedItem; set => ComboBoxEx.SelectedItem = value; }
        public override string Text { get => ComboBoxEx.Text; set => ComboBoxEx.Text = value; }
        public int ComboWidth { get => ComboBoxEx.Width; set => ComboBoxEx.Width = value; }
        public int ItemHeight { get => ComboBoxEx.ItemHeight; set => ComboBoxEx.ItemHeight = value; }
        public int DropDownHeight { get => ComboBoxEx.DropDownHeight; set => ComboBoxEx.DropDownHeight = value; }
        public ComboBoxStyle DropDownStyle { get => ComboBoxEx.DropDownStyle; set => ComboBoxEx.DropDownStyle = value; }
        public string Caption { get; set; }
        public int DropDownWidth { get => ComboBoxEx.DropDownWidth; set => ComboBoxEx.DropDownWidth = value; }
        public string DisplayMember { get => ComboBoxEx.DisplayMember; set => ComboBoxEx.DisplayMember = value; }

        public event EventHandler SelectedIndexChanged;

        protected override Control CreateView() => ComboBoxEx;
        protected override void UpdateView() { }
    }

    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

    public class CheckBoxChangeEventArgs : EventArgs
    {
        public CheckBoxChangeEventArgs(bool newChecked) { NewChecked = newChecked; }
        public bool NewChecked { get; }
    }

    /// <summary>A check box (or radio button) item.</summary>
    public class CheckBoxItem : BaseItem
    {
        bool isChecked;
        bool updating;

        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public Color TextColor { get; set; }

        /// <summary>
        /// Setting Indeterminate checks the item here, and the getter only ever gives Checked or
        /// Unchecked, whereas DotNetBar's CheckBoxItem can hold an indeterminate state when
        /// ThreeState is set.
        /// </summary>
        public CheckState CheckState
        {
            get => isChecked ? CheckState.Checked : CheckState.Unchecked;
            set => Checked = value != CheckState.Unchecked;
        }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (value && CheckBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
                    foreach (CheckBoxItem other in Parent.SubItems.OfType<CheckBoxItem>())
                        if (other != this && other.CheckBoxStyle == eCheckBoxStyle.RadioButton) other.Checked = false;
                UpdateView();
                CheckedChanged?.Invoke(this, new CheckBoxChangeEventArgs(value));
            }
        }

        public event CheckBoxChangeEventHandler CheckedChanged;

        protected override Control CreateView()
        {
            var box = new CheckBox { AutoSize = true, Margin = new Padding(2) };
            box.CheckedChanged += (s, e) =>
            {
                if (updating) return;
                if (CheckBoxStyle == eCheckBoxStyle.RadioButton && !box.Checked) { UpdateView(); return; }
                Checked = box.Checked;
                OnClick();
            };
            return box;
        }

        protected override void UpdateView()
        {
            if (!(View is CheckBox box)) return;
            updating = true;
            box.Text = Text;
            box.Checked = isChecked;
            updating = false;
        }
    }

    /// <summary>An on/off switch item.</summary>
    public class SwitchButtonItem : BaseItem
    {
        bool value;
        bool updating;

        public string OnText { get; set; } = "ON";
        public string OffText { get; set; } = "OFF";
        public int ButtonWidth { get; set; }
        public int SwitchWidth { get; set; }

        public bool Value
        {
            get => value;
            set
            {
                if (this.value == value) return;
                this.value = value;
                UpdateView();
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// The switch is shown as a check box whose text ends in OnText or OffText. ButtonWidth and
        /// SwitchWidth are ignored, whereas DotNetBar draws a sliding switch sized by them.
        /// </summary>
        protected override Control CreateView()
        {
            var box = new CheckBox { AutoSize = true, Margin = new Padding(2) };
            box.CheckedChanged += (s, e) => { if (!updating) Value = box.Checked; };
            return box;
        }

        protected override void UpdateView()
        {
            if (!(View is CheckBox box)) return;
            updating = true;
            box.Text = (Text.Length > 0 ? Text + " " : "") + (value ? OnText : OffText);
            box.Checked = value;
            updating = false;
        }
    }

    /// <summary>A slider item over a track bar.</summary>
    public class SliderItem : BaseItem
    {
        int value, minimum, maximum = 100, step = 1;
        bool updating;
        TrackBar track;
        Label label;

        public Color TextColor { get; set; }
        public bool LabelVisible { get; set; } = true;
        /// <summary>
        /// Only stored: the label always sits left of the track here, and TextColor is ignored,
        /// whereas DotNetBar places the label by LabelPosition and colours it.
        /// </summary>
        public eSliderLabelPosition LabelPosition { get; set; }
        /// <summary>
        /// Read once when the view is made, so a later change does not resize the track in this
        /// stub, unlike DotNetBar, which resizes the item.
        /// </summary>
        public int Width { get; set; } = 100;
        public int LabelWidth { get; set; }

        public int Value
        {
            get => value;
            set
            {
                value = Math.Max(minimum, Math.Min(maximum, value));
                if (this.value == value) return;
                this.value = value;
                UpdateView();
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int Minimum { get => minimum; set { minimum = value; UpdateView(); } }
        public int Maximum { get => maximum; set { maximum = value; UpdateView(); } }
        public int Step { get => step; set { step = value; UpdateView(); } }

        public event EventHandler ValueChanged;

        protected override Control CreateView()
        {
            var flow = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = new Padding(0) };
            label = new Label { AutoSize = true, Margin = new Padding(2, 6, 2, 2) };
            track = new TrackBar { Width = Width, TickStyle = TickStyle.None, AutoSize = false, Height = 24 };
            track.ValueChanged += (s, e) => { if (!updating) Value = track.Value; };
            flow.Controls.Add(label);
            flow.Controls.Add(track);
            return flow;
        }

        protected override void UpdateView()
        {
            if (track == null) return;
            updating = true;
            track.Minimum = Math.Min(minimum, maximum);
            track.Maximum = maximum;
            track.SmallChange = Math.Max(1, step);
            track.Value = Math.Max(track.Minimum, Math.Min(track.Maximum, value));
            label.Text = Text;
            label.Visible = LabelVisible && Text.Length > 0;
            updating = false;
        }
    }

    public class ProgressBarItem : BaseItem
    {
        int value, minimum, maximum = 100;

        public int Value { get => value; set { this.value = value; UpdateView(); } }
        public int Minimum { get => minimum; set { minimum = value; UpdateView(); } }
        public int Maximum { get => maximum; set { maximum = value; UpdateView(); } }
        /// <summary>
        /// Width is read only when the view is made, and Height is ignored because the bar is
        /// always 16 pixels high, whereas DotNetBar sizes the item by both.
        /// </summary>
        public int Width { get; set; } = 100;
        public int Height { get; set; }
        public float ChunkGradientAngle { get; set; }
        public eProgressItemType ProgressType { get; set; }
        public ElementStyle BackStyle { get; } = new ElementStyle();
        public eDotNetBarStyle ColorTable { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
        public bool RecentlyUsed { get; set; }

        protected override Control CreateView() => new ProgressBar { Width = Width, Height = 16, Margin = new Padding(2, 4, 2, 2) };

        protected override void UpdateView()
        {
            if (!(View is ProgressBar bar)) return;
            bar.Minimum = Math.Min(minimum, maximum);
            bar.Maximum = maximum;
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
            bar.Style = ProgressType == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
        }
    }

    public enum eProgressItemType { Standard, Marquee }

    public class CircularProgressItem : BaseItem
    {
        bool isRunning;

        public bool IsRunning
        {
            get => isRunning;
            set { isRunning = value; UpdateView(); }
        }

        /// <summary>
        /// ProgressColor is only stored, and Diameter is read only when the view is made, whereas
        /// DotNetBar draws in that colour and resizes when the diameter changes.
        /// </summary>
        public Color ProgressColor { get; set; }
        public int Diameter { get; set; } = 24;

        protected override Control CreateView() => new Controls.CircularProgress { Size = new Size(Diameter, Diameter), Margin = new Padding(2) };

        protected override void UpdateView()
        {
            if (View is Controls.CircularProgress progress) progress.IsRunning = isRunning;
        }
    }


    /// <summary>A button item that picks a colour with the colour dialog.</summary>
    public class ColorPickerDropDown : ButtonItem
    {
        Color selectedColor;

        public Color SelectedColor
        {
            get => selectedColor;
            set
            {
                if (selectedColor == value) return;
                selectedColor = value;
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public ColorPickers.CustomColorBlender CustomColorBlender { get; set; }

        public event EventHandler SelectedColorChanged;

        /// <summary>
        /// Opens the standard colour dialog, whereas DotNetBar's ColorPickerDropDown opens a
        /// drop-down of colour swatches. The colour is chosen, and SelectedColorChanged raised,
        /// before Click is raised.
        /// </summary>
        protected override void OnClick()
        {
            using (var dialog = new ColorDialog { Color = selectedColor, FullOpen = true })
                if (dialog.ShowDialog() == DialogResult.OK) SelectedColor = dialog.Color;
            base.OnClick();
        }
    }

    public class PopupOpenEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class DotNetBarManager : Component
    {
        public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);
    }
}

namespace DevComponents.DotNetBar.ColorPickers
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>A colour strip from which a click picks the colour under the pointer.</summary>
    public class CustomColorBlender : Control
    {
        static readonly Color[] Stops = { Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta, Color.Red };
        Color selectedColor;

        public CustomColorBlender()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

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

        Color ColorAt(int x)
        {
            double t = Math.Max(0, Math.Min(1, x / (double)Math.Max(1, Width - 1))) * (Stops.Length - 1);
            int i = Math.Min(Stops.Length - 2, (int)t);
            double f = t - i;
            Color a = Stops[i], b = Stops[i + 1];
            return Color.FromArgb((int)(a.R + (b.R - a.R) * f), (int)(a.G + (b.G - a.G) * f), (int)(a.B + (b.B - a.B) * f));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SelectedColor = ColorAt(e.X);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Width < 2 || Height < 2) return;
            using (var brush = new LinearGradientBrush(ClientRectangle, Color.Red, Color.Red, 0f))
            {
                var blend = new ColorBlend { Colors = Stops, Positions = new float[Stops.Length] };
                for (int i = 0; i < Stops.Length; i++) blend.Positions[i] = i / (float)(Stops.Length - 1);
                brush.InterpolationColors = blend;
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            using (var pen = new Pen(selectedColor.GetBrightness() > 0.5f ? Color.Black : Color.White, 2))
                e.Graphics.DrawRectangle(pen, 1, 1, Width - 3, Height - 3);
        }
    }
}
