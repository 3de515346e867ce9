// Stands in for the commercial DevComponents DotNetBar control library: the ribbon window, the
// ribbon with its tabs and panels, ribbon bars, bars and item panels. They lay their tabs, bars and
// items out themselves with plain Windows Forms controls, so that every item shows and can be clicked.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Ribbon;

namespace DevComponents.DotNetBar
{
    /// <summary>The item that holds the items of a ribbon, bar or item panel, as their Parent; refreshing it repaints the control.</summary>
    internal class ControlItemContainer : BaseItem
    {
        readonly Control owner;

        public ControlItemContainer(Control owner) { this.owner = owner; }

        public override void Refresh() => owner.Invalidate(true);
    }

    /// <summary>The ribbon window: a plain form.</summary>
    public class RibbonForm : Form
    {
        /// <summary>Runs the item whose shortcut was pressed, as DotNetBar does for the items of the window's ribbons and bars.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            BaseItem item = FindShortcut(this, keyData);
            if (item != null)
            {
                if (item is ButtonItem button) button.ClickedByUser(null); else item.RaiseClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        static BaseItem FindShortcut(Control control, Keys keyData)
        {
            System.Collections.Generic.IEnumerable<BaseItem> items =
                control is RibbonControl ribbon ? ribbon.Items.Concat(ribbon.QuickToolbarItems)
                : control is RibbonBar bar ? bar.Items
                : control is Bar toolbar ? toolbar.Items
                : control is ItemPanel panel ? panel.Items
                : Enumerable.Empty<BaseItem>();
            foreach (BaseItem item in items)
            {
                BaseItem found = FindShortcut(item, keyData);
                if (found != null) return found;
            }
            foreach (Control child in control.Controls)
            {
                BaseItem found = FindShortcut(child, keyData);
                if (found != null) return found;
            }
            return null;
        }

        static BaseItem FindShortcut(BaseItem item, Keys keyData)
        {
            if (item.Enabled && item.Shortcuts.Any(s => ToKeys(s) == keyData)) return item;
            foreach (BaseItem sub in item.SubItems)
            {
                BaseItem found = FindShortcut(sub, keyData);
                if (found != null) return found;
            }
            return null;
        }

        static Keys ToKeys(eShortcut shortcut) => (Keys)(int)shortcut;

        public bool TitleText { get; set; }
    }

    /// <summary>One tab of a ribbon; checking or selecting it shows its panel.</summary>
    public class RibbonTabItem : ButtonItem
    {
        public RibbonTabItem()
        {
            CheckedChanged += (s, e) => { if (Checked && Ribbon != null) Ribbon.SelectedRibbonTabItem = this; };
        }

        RibbonPanel panel;

        public RibbonPanel Panel
        {
            get => panel;
            set { panel = value; Ribbon?.ShowSelectedPanel(); }
        }

        public eRibbonTabColor ColorTable { get; set; }
        public RibbonControl Ribbon { get; internal set; }

        public void Select()
        {
            if (Ribbon != null) Ribbon.SelectedRibbonTabItem = this; else Checked = true;
        }

        internal override void OnVisibleChanged() { Ribbon?.PerformLayout(); }

        protected override void OnClick()
        {
            Select();
            Ribbon?.CloseBackstage();
            base.OnClick();
        }

        protected override Control CreateView()
        {
            Control button = base.CreateView();
            button.Margin = new Padding(1, 2, 1, 0);
            return button;
        }

        protected override void UpdateView()
        {
            base.UpdateView();
            if (View is Button button) button.Font = new Font(button.Font, Checked ? FontStyle.Bold : FontStyle.Regular);
        }
    }

    public enum eRibbonTabColor { Default, Blue, Yellow, Green, Orange, Magenta }

    /// <summary>The ribbon: a strip with the quick-access items, the tabs and other items on top, and the selected tab's panel under it.</summary>
    public class RibbonControl : Control
    {
        readonly FlowLayoutPanel strip;
        RibbonTabItem selected;
        bool layingOut;

        public RibbonControl()
        {
            Items = new SubItemsCollection(new ControlItemContainer(this)) { Changed = Rebuild };
            QuickToolbarItems = new SubItemsCollection(new ControlItemContainer(this)) { Changed = Rebuild };
            strip = new FlowLayoutPanel { WrapContents = true, Margin = new Padding(0), Padding = new Padding(2, 0, 2, 0), Height = 28 };
            Controls.Add(strip);
        }

        public SubItemsCollection Items { get; }
        public SubItemsCollection QuickToolbarItems { get; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public RibbonSystemText SystemText { get; } = new RibbonSystemText();
        public bool CaptionVisible { get; set; }
        public Font KeyTipsFont { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public int TabGroupHeight { get; set; }
        public bool UseCustomizeDialog { get; set; }
        public bool CanCustomize { get; set; }
        /// <summary>
        /// Expanded is only stored in this stub, so the selected tab's panel keeps showing when it
        /// is false, unlike DotNetBar, where a ribbon that is not expanded collapses to show only
        /// its tabs.
        /// </summary>
        public bool Expanded { get; set; } = true;
        public string LicenseKey { get; set; }

        public event EventHandler SelectedRibbonTabChanged;

        public RibbonTabItem SelectedRibbonTabItem
        {
            get => selected;
            set
            {
                if (selected == value) return;
                selected = value;
                foreach (RibbonTabItem tab in Items.OfType<RibbonTabItem>()) tab.Checked = tab == value;
                ShowSelectedPanel();
                SelectedRibbonTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void CloseBackstage()
        {
            foreach (Office2007StartButton button in Items.OfType<Office2007StartButton>())
                if (button.BackstageTab != null) button.BackstageTab.Visible = false;
        }

        public void SelectFirstVisibleRibbonTab()
        {
            RibbonTabItem first = Items.OfType<RibbonTabItem>().FirstOrDefault(t => t.Visible);
            if (first != null) SelectedRibbonTabItem = first;
        }

        void Rebuild()
        {
            strip.SuspendLayout();
            strip.Controls.Clear();
            foreach (BaseItem item in QuickToolbarItems.Concat(Items))
            {
                if (item is RibbonTabItem tab) tab.Ribbon = this;
                Control view = item.GetView();
                if (view != null) strip.Controls.Add(view);
            }
            strip.ResumeLayout();
            if (selected == null || !Items.Contains(selected))
            {
                selected = null;
                RibbonTabItem first = Items.OfType<RibbonTabItem>().FirstOrDefault(t => t.Checked) ?? Items.OfType<RibbonTabItem>().FirstOrDefault(t => t.Visible);
                if (first != null) SelectedRibbonTabItem = first;
            }
            else ShowSelectedPanel();
        }

        internal void ShowSelectedPanel()
        {
            foreach (RibbonTabItem tab in Items.OfType<RibbonTabItem>())
                if (tab.Panel != null) tab.Panel.Visible = tab == selected;
            PerformLayout();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is RibbonPanel panel)
                panel.Visible = selected != null && selected.Panel == panel;
        }

        /// <summary>The height of the strip once its items wrap onto as many rows as the width needs.</summary>
        int StripHeight()
        {
            int x = strip.Padding.Left, rowHeight = 0, height = 0;
            foreach (Control control in strip.Controls)
            {
                if (!control.Visible) continue;
                Size size = control.GetPreferredSize(Size.Empty);
                int width = size.Width + control.Margin.Horizontal;
                if (x + width > Width - strip.Padding.Right && x > strip.Padding.Left) { height += rowHeight; x = strip.Padding.Left; rowHeight = 0; }
                x += width;
                rowHeight = Math.Max(rowHeight, size.Height + control.Margin.Vertical);
            }
            return Math.Max(28, height + rowHeight + 2);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (layingOut) return;
            layingOut = true;
            try
            {
                base.OnLayout(levent);
                strip.Bounds = new Rectangle(0, 0, Width, StripHeight());
                var panelBounds = new Rectangle(0, strip.Height, Width, Math.Max(0, Height - strip.Height));
                foreach (RibbonTabItem tab in Items.OfType<RibbonTabItem>())
                    if (tab.Panel != null && tab.Panel.Parent == this) tab.Panel.Bounds = panelBounds;
                foreach (Control control in Controls)
                    if (control is RibbonPanel panel && !Items.OfType<RibbonTabItem>().Any(t => t.Panel == panel))
                        panel.Bounds = panelBounds;
            }
            finally { layingOut = false; }
        }
    }

    /// <summary>The panel of a ribbon tab; holds its ribbon bars.</summary>
    public class RibbonPanel : Panel
    {
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public Color CanvasColor { get; set; }
    }

    /// <summary>A group of items on a ribbon panel, with its title under them.</summary>
    public class RibbonBar : Control
    {
        readonly FlowLayoutPanel flow;
        readonly Label title;
        bool titleVisible = true;
        bool layingOut;

        public RibbonBar()
        {
            flow = new FlowLayoutPanel { WrapContents = false, Margin = new Padding(0), Padding = new Padding(2) };
            flow.Layout += (s, e) => { if (!layingOut) PerformLayout(); };
            title = new Label { TextAlign = ContentAlignment.MiddleCenter, AutoSize = false, ForeColor = SystemColors.GrayText };
            Controls.Add(flow);
            Controls.Add(title);
            Items = new SubItemsCollection(new ControlItemContainer(this)) { Changed = Rebuild };
        }

        public SubItemsCollection Items { get; }
        /// <summary>
        /// AutoOverflowEnabled is stored but ignored in this stub: when docked left, right or not
        /// at all, the bar widens to fit all its items, instead of folding them into an overflow
        /// button when space runs short as DotNetBar does.
        /// </summary>
        public bool AutoOverflowEnabled { get; set; }
        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }
        public string LicenseKey { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }
        public int ItemSpacing { get; set; }

        public bool TitleVisible
        {
            get => titleVisible;
            set { titleVisible = value; PerformLayout(); }
        }

        public override string Text
        {
            get => base.Text;
            set { base.Text = value; title.Text = value; PerformLayout(); }
        }

        void Rebuild()
        {
            flow.SuspendLayout();
            flow.Controls.Clear();
            foreach (BaseItem item in Items)
            {
                Control view = item.GetView();
                if (view != null) flow.Controls.Add(view);
            }
            flow.ResumeLayout();
            PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, Width - 1, 2, Width - 1, Height - 3);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (layingOut) return;
            layingOut = true;
            try
            {
                int titleHeight = titleVisible && Text.Length > 0 ? 16 : 0;
                Size preferred = flow.GetPreferredSize(Size.Empty);
                if (Dock == DockStyle.Left || Dock == DockStyle.Right || Dock == DockStyle.None)
                {
                    int width = Math.Max(preferred.Width, titleHeight > 0 ? TextRenderer.MeasureText(Text, Font).Width + 8 : 0) + 4;
                    if (Width != width) Width = width;
                }
                flow.Bounds = new Rectangle(0, 0, Math.Max(preferred.Width, Width), Math.Max(0, Height - titleHeight));
                title.Visible = titleHeight > 0;
                title.Bounds = new Rectangle(0, Height - titleHeight, Width, titleHeight);
            }
            finally { layingOut = false; }
            Parent?.PerformLayout();
        }
    }

    /// <summary>A toolbar or status bar: its items in a row.</summary>
    public class Bar : Control, ISupportInitialize
    {
        readonly FlowLayoutPanel flow;

        public Bar()
        {
            flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Margin = new Padding(0), Padding = new Padding(1) };
            Controls.Add(flow);
            Items = new SubItemsCollection(new ControlItemContainer(this)) { Changed = Rebuild };
        }

        public Bar(string text) : this() { Text = text; }

        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout();

        public SubItemsCollection Items { get; }
        public bool AntiAlias { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public string LicenseKey { get; set; }
        public bool IsMaximized { get; set; }
        public bool ItemSpacing { get; set; }
        public eItemAlignment ItemAlignment { get; set; }
        public bool SingleLineColor { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        void Rebuild()
        {
            flow.SuspendLayout();
            flow.Controls.Clear();
            foreach (BaseItem item in Items)
            {
                Control view = item.GetView();
                if (view != null) flow.Controls.Add(view);
            }
            flow.ResumeLayout();
        }
    }

    /// <summary>A panel that shows its items in a row or column.</summary>
    public class ItemPanel : Control
    {
        readonly FlowLayoutPanel flow;
        eOrientation layoutOrientation;

        public ItemPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            flow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, Margin = new Padding(0) };
            Controls.Add(flow);
            Items = new SubItemsCollection(new ControlItemContainer(this)) { Changed = Rebuild };
        }

        /// <summary>A control put on the panel itself (not an item) lies over the items' flow.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != flow) e.Control.BringToFront();
        }

        public SubItemsCollection Items { get; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }
        public string LicenseKey { get; set; }
        public bool MultiLine { get; set; }

        public eOrientation LayoutOrientation
        {
            get => layoutOrientation;
            set { layoutOrientation = value; flow.FlowDirection = value == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight; }
        }

        void Rebuild()
        {
            flow.SuspendLayout();
            flow.Controls.Clear();
            foreach (BaseItem item in Items)
            {
                Control view = item.GetView();
                if (view != null) flow.Controls.Add(view);
            }
            flow.ResumeLayout();
        }
    }
}
