/*
 * Edits the properties of a ClusterableFoamPinLayer through a WinForms panel of check boxes, a
 * z-index text box and nested display-settings controls. Assigning Layer copies the layer's values
 * into the controls through SetUi while change notifications are suppressed. After that, any user
 * edit only relabels the Apply button as pending. Apply validates the z-index, writes every
 * control value back onto the layer and raises LayerPropertiesChanged, while Undo reloads the
 * controls from the layer and drops unapplied edits. Two content controls show or hide the cluster
 * and marker tab controls and grow or shrink this control's height to match.
 */
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.GUI;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    public class ClusterableFoamPinLayerPropertiesControl : UserControl
    {
        #region

        /// <summary>
        /// Raised only after Apply has copied all values to the layer without an exception; a
        /// validation failure or a throwing setter does not raise it.
        /// </summary>
        public event EventHandler LayerPropertiesChanged;
        private const string ApplyText = "Apply";
        ClusterableFoamPinLayer _layer;
        /// <summary>
        /// Set while SetUi writes layer values into the controls, so the CheckedChanged and
        /// TextChanged events those writes fire do not relabel Apply as pending.
        /// </summary>
        bool _suppressEvents;
        IContainer components;
        TabControl tabControl_Description;
        TableLayoutPanel tableLayout;
        Label label_ZIndex;
        CheckBox checkBox_Draggable;
        Label label_Draggable;
        CheckBox checkBox_Visible;
        Label label_Visible;
        Label label_ShowDescription;
        CheckBox checkBox_ShowDescription;
        Label label_Inspectable;
        CheckBox checkBox_Inspectable;
        Label label_Clickable;
        CheckBox checkBox_Clickable;
        Label label_DoubleClickable;
        CheckBox checkBox_DoubleClickable;
        Button button_Apply;
        Label label_Error;
        TextBox textBox_ZIndex;
        Button button_Undo;
        Label label_Cluster_Inspectable;
        Label label_Cluster_Clickable;
        CheckBox checkBox_Cluster_Inspectable;
        CheckBox checkBox_Cluster_Clickable;
        ContentControl contentControl_Title;
        ContentControl contentControl_Description;
        TabPage tabPage_Cluster_Default;
        ClusterDisplaySettingsControl displaySettingsControl_Cluster;
        TabPage tabPage_Cluster_Highlight;
        ClusterDisplaySettingsControl displaySettingsControl_Cluster_Highlight;
        GroupBox groupBox;
        TabControl tabControl_Foam;
        TabPage tabPage_Default;
        TabPage tabPage_Highlight;
        FoamPinDisplaySettingsControl displaySettingsControl_Foam;
        FoamPinDisplaySettingsControl displaySettingsControl_Foam_Highlight;

        /// <summary>
        /// Setting the layer immediately overwrites every editor control with its values,
        /// discarding unapplied edits; null only shows an error and leaves the controls as they
        /// were.
        /// </summary>
        public ClusterableFoamPinLayer Layer
        {
            get => _layer;
            set
            {
                _layer = value;
                SetUi();
            }
        }

        public string Title
        {
            get => groupBox.Text;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Handlers are attached after InitializeComponent, so the designer's initial assignments
        /// do not mark edits as pending. The cluster tab control is hidden before the title handler
        /// is attached, so that first hide does not change the height.
        /// </summary>
        public ClusterableFoamPinLayerPropertiesControl()
        {
            components = null;
            InitializeComponent();
            tabControl_Description.Visible = false;
            contentControl_Description.SetContent(false);
            _suppressEvents = false;
            contentControl_Title.ContentChanged += ContentChangedEventArgs_ContentChanged;
            displaySettingsControl_Cluster.DisplaySettingsChanged += SettingChangedEventHandler;
            displaySettingsControl_Cluster_Highlight.DisplaySettingsChanged += SettingChangedEventHandler;
            checkBox_Cluster_Inspectable.CheckedChanged += SettingChangedEventHandler;
            checkBox_Cluster_Clickable.CheckedChanged += SettingChangedEventHandler;
            contentControl_Description.ContentChanged += contentControl_Description_ContentChanged;
            displaySettingsControl_Foam.DisplaySettingsChanged += SettingChangedEventHandler;
            displaySettingsControl_Foam_Highlight.DisplaySettingsChanged += SettingChangedEventHandler;
            checkBox_ShowDescription.CheckedChanged += SettingChangedEventHandler;
            checkBox_Inspectable.CheckedChanged += SettingChangedEventHandler;
            checkBox_Clickable.CheckedChanged += SettingChangedEventHandler;
            checkBox_DoubleClickable.CheckedChanged += SettingChangedEventHandler;
            checkBox_Visible.CheckedChanged += SettingChangedEventHandler;
            checkBox_Draggable.CheckedChanged += SettingChangedEventHandler;
            textBox_ZIndex.TextChanged += SettingChangedEventHandler;
            button_Apply.Click += button_Apply_Click;
            button_Undo.Click += button_Undo_Click;
        }

        /// <summary>
        /// Reads the tab control's height before toggling it, then adds or subtracts that height
        /// from this control. For example, a 242-pixel tab control grows the control from 301 to
        /// 543. Each Added event adds the height again, even if the tab control is already visible.
        /// </summary>
        void ContentChangedEventArgs_ContentChanged(object sender, ContentChangedEventArgs e)
        {
            var height = tabControl_Description.Height;
            /* Tab changed - toggle visibility */
            tabControl_Description.Visible = e.Added;
            if (e.Added)
            {
                this.Height += height;
                return;
            }
            this.Height -= height;
        }

        /// <summary>
        /// Same mechanism as the title handler, but the description content control toggles the
        /// marker display tab control.
        /// </summary>
        void contentControl_Description_ContentChanged(object sender, ContentChangedEventArgs e)
        {
            /* Tab changed - toggle visibility */
            var height = tabControl_Foam.Height;
            tabControl_Foam.Visible = e.Added;
            if (e.Added)
            {
                this.Height += height;
                return;
            }
            this.Height -= height;
        }

        /// <summary>
        /// Re-reading the layer restores every control and resets the Apply label to done; with no
        /// layer it only shows the no-layer error.
        /// </summary>
        void button_Undo_Click(object sender, EventArgs e)
        {
            SetUi();
        }

        void button_Apply_Click(object sender, EventArgs e)
        {
            // Clears any earlier message so a successful apply leaves the error label empty.
            label_Error.Text = string.Empty;

            /* validate layer props */
            if (Layer == null)
            {
                label_Error.Text = Strings.ErrorNoLayerToApply;
                return;
            }

            /* validate zindex */
            if (string.IsNullOrEmpty(textBox_ZIndex.Text))
            {
                label_Error.Text = Strings.ErrorMissingZIndex;
                // Clearing the box fires TextChanged, which relabels Apply as pending because
                // events are not suppressed here.
                textBox_ZIndex.Text = string.Empty;
                return;
            }

            if (int.TryParse(textBox_ZIndex.Text, out var zIndex) != true)
            {
                label_Error.Text = Strings.ErrorInvalidZIndex;
                textBox_ZIndex.Text = string.Empty;
                return;
            }

            // Examples: "" is rejected as missing, "abc" fails parsing, "-5" parses but is
            // rejected as negative, and "0" is accepted. Each rejection returns before the layer
            // is touched.
            if (zIndex < 0)
            {
                label_Error.Text = Strings.ErrorInvalidZIndex;
                textBox_ZIndex.Text = string.Empty;
                return;
            }

            try
            {
                /* update ui */
                button_Apply.Text = ApplyText;

                /* apply views to necessary classes, to save ui changes */
                displaySettingsControl_Cluster.SaveDisplaySettingsFromUi();
                displaySettingsControl_Cluster_Highlight.SaveDisplaySettingsFromUi();
                // DisplaySettings is read only after both SaveDisplaySettingsFromUi calls, so the
                // layer receives what the cluster controls currently show.
                Layer.ClusterDisplaySettings = displaySettingsControl_Cluster.DisplaySettings;
                Layer.ClusterHighlightDisplaySettings = displaySettingsControl_Cluster_Highlight.DisplaySettings;
                Layer.ClusterInspectable = checkBox_Cluster_Inspectable.Checked;
                Layer.ClusterClickable = checkBox_Cluster_Clickable.Checked;
                displaySettingsControl_Foam.SaveDisplaySettingsFromUi();
                displaySettingsControl_Foam_Highlight.SaveDisplaySettingsFromUi();
                Layer.DisplaySettings = displaySettingsControl_Foam.DisplaySettings;
                Layer.HighlightDisplaySettings = displaySettingsControl_Foam_Highlight.DisplaySettings;

                /* Update values */
                Layer.ShowDescription = checkBox_ShowDescription.Checked;
                Layer.Inspectable = checkBox_Inspectable.Checked;
                Layer.Clickable = checkBox_Clickable.Checked;
                Layer.DoubleClickable = checkBox_DoubleClickable.Checked;
                Layer.Visible = checkBox_Visible.Checked;
                Layer.Draggable = checkBox_Draggable.Checked;
                Layer.ZIndex = zIndex;

                /* notify listeners */
                LayerPropertiesChanged?.Invoke(this, new EventArgs());
            }
            catch (Exception exception)
            {
                // An exception from any layer setter stops the remaining assignments. The ones
                // made before it stay on the layer, and listeners are not notified.
                label_Error.Text = exception.Message;
            }
        }

        #region UI event handlers

        void SettingChangedEventHandler(object sender, EventArgs e)
        {
            if (_suppressEvents)
            {
                return;
            }
            // Any edit after a load keeps Apply labelled pending until Apply or Undo resets it.
            button_Apply.Text = Strings.ApplyPending;
        }

        #endregion

        /* Protected */
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called through Dispose rather than a
            // finalizer; the base call then releases the child controls.
            var dispose = disposing;
            switch (dispose)
            {
                case true:
                    switch (components != null)
                    {
                        case true:
                            components.Dispose();
                            break;
                    }
                    break;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Other

        /// <summary>
        /// Copies every layer property into its editor control, which is the reverse of the
        /// assignments in the Apply handler, and marks the state as applied.
        /// </summary>
        void SetUi()
        {
            /* update results */
            label_Error.Text = string.Empty;

            /* Skip otherwise */
            if (_layer == null)
            {
                // Returns before the suppress flag is set, so this path leaves event handling
                // unchanged.
                label_Error.Text = Strings.ErrorNoLayer;
                return;
            }

            /* disable events */
            _suppressEvents = true;

            // The flag is already set, so none of the following writes relabel Apply as pending.
            button_Apply.Text = Strings.ApplyDone;
            displaySettingsControl_Cluster.DisplaySettings = _layer.ClusterDisplaySettings;
            displaySettingsControl_Cluster_Highlight.DisplaySettings = _layer.ClusterHighlightDisplaySettings;
            checkBox_Cluster_Inspectable.Checked = _layer.ClusterInspectable;
            checkBox_Cluster_Clickable.Checked = _layer.ClusterClickable;
            displaySettingsControl_Foam.DisplaySettings = _layer.DisplaySettings;
            displaySettingsControl_Foam_Highlight.DisplaySettings = _layer.HighlightDisplaySettings;
            checkBox_ShowDescription.Checked = _layer.ShowDescription;
            checkBox_Inspectable.Checked = _layer.Inspectable;
            checkBox_Clickable.Checked = _layer.Clickable;
            checkBox_DoubleClickable.Checked = _layer.DoubleClickable;
            checkBox_Visible.Checked = _layer.Visible;
            checkBox_Draggable.Checked = _layer.Draggable;
            textBox_ZIndex.Text = _layer.ZIndex.ToString();

            /* enable events */
            _suppressEvents = false;
        }

        /// <summary>
        /// Builds a three-column table whose middle column stretches. Rows hold the title (0),
        /// cluster tabs (1), description (2), marker tabs (3), cluster check boxes (4–5), marker
        /// check boxes (6–11), z-index (12), error (13) and the Apply and Undo buttons (15). The
        /// percent-sized style at index 14 absorbs spare height. Freshly built settings objects,
        /// including Large Arial 12 regular inside-text pins, are shown until a layer is assigned.
        /// </summary>
        void InitializeComponent()
        {
            var clusterDisplaySettings1 = new ClusterDisplaySettings();
            var clusterDisplaySettings2 = new ClusterDisplaySettings();
            var foamPinDisplaySettings1 = new FoamPinDisplaySettings();
            var foamPinDisplaySettings2 = new FoamPinDisplaySettings();
            tabControl_Description = new TabControl();
            tabPage_Cluster_Default = new TabPage();
            displaySettingsControl_Cluster = new ClusterDisplaySettingsControl();
            tabPage_Cluster_Highlight = new TabPage();
            displaySettingsControl_Cluster_Highlight = new ClusterDisplaySettingsControl();
            label_ZIndex = new Label();
            checkBox_Draggable = new CheckBox();
            label_Draggable = new Label();
            checkBox_Visible = new CheckBox();
            label_Visible = new Label();
            label_ShowDescription = new Label();
            checkBox_ShowDescription = new CheckBox();
            label_Inspectable = new Label();
            checkBox_Inspectable = new CheckBox();
            label_Clickable = new Label();
            checkBox_Clickable = new CheckBox();
            label_DoubleClickable = new Label();
            checkBox_DoubleClickable = new CheckBox();
            button_Apply = new Button();
            label_Error = new Label();
            textBox_ZIndex = new TextBox();
            button_Undo = new Button();
            label_Cluster_Inspectable = new Label();
            label_Cluster_Clickable = new Label();
            checkBox_Cluster_Inspectable = new CheckBox();
            checkBox_Cluster_Clickable = new CheckBox();
            contentControl_Title = new ContentControl();
            contentControl_Description = new ContentControl();
            tableLayout = new TableLayoutPanel();
            tabControl_Foam = new TabControl();
            tabPage_Default = new TabPage();
            displaySettingsControl_Foam = new FoamPinDisplaySettingsControl();
            tabPage_Highlight = new TabPage();
            displaySettingsControl_Foam_Highlight = new FoamPinDisplaySettingsControl();
            groupBox = new GroupBox();
            tabControl_Description.SuspendLayout();
            tabPage_Cluster_Default.SuspendLayout();
            tabPage_Cluster_Highlight.SuspendLayout();
            tableLayout.SuspendLayout();
            tabControl_Foam.SuspendLayout();
            tabPage_Default.SuspendLayout();
            tabPage_Highlight.SuspendLayout();
            groupBox.SuspendLayout();
            this.SuspendLayout();
            tableLayout.SetColumnSpan(tabControl_Description, 3);
            tabControl_Description.Controls.Add(tabPage_Cluster_Default);
            tabControl_Description.Controls.Add(tabPage_Cluster_Highlight);
            tabControl_Description.Dock = DockStyle.Fill;
            tabControl_Description.Location = new Point(4, 62);
            tabControl_Description.Margin = new Padding(4);
            tabControl_Description.Name = Strings.TabControlClusterName;
            tabControl_Description.SelectedIndex = 0;
            tabControl_Description.ShowToolTips = true;
            tabControl_Description.Size = new Size(241, 242);
            tabControl_Description.TabIndex = 4;
            tabPage_Cluster_Default.BackColor = SystemColors.Control;
            tabPage_Cluster_Default.Controls.Add(displaySettingsControl_Cluster);
            tabPage_Cluster_Default.Location = new Point(4, 41);
            tabPage_Cluster_Default.Margin = new Padding(4);
            tabPage_Cluster_Default.Name = Strings.TabPageClusterDefaultName;
            tabPage_Cluster_Default.Padding = new Padding(4);
            tabPage_Cluster_Default.Size = new Size(243, 244);
            tabPage_Cluster_Default.TabIndex = 0;
            tabPage_Cluster_Default.Text = Strings.TabPageClusterDefaultText;
            displaySettingsControl_Cluster.DisplaySettings = clusterDisplaySettings1;
            displaySettingsControl_Cluster.Dock = DockStyle.Fill;
            displaySettingsControl_Cluster.Location = new Point(4, 4);
            displaySettingsControl_Cluster.Margin = new Padding(4);
            displaySettingsControl_Cluster.Name = Strings.ClusterSettingsName;
            displaySettingsControl_Cluster.Size = new Size(261, 262);
            displaySettingsControl_Cluster.TabIndex = 5;
            displaySettingsControl_Cluster.Title = Strings.ClusterSettingsTitle;
            tabPage_Cluster_Highlight.BackColor = SystemColors.Control;
            tabPage_Cluster_Highlight.Controls.Add(displaySettingsControl_Cluster_Highlight);
            tabPage_Cluster_Highlight.Location = new Point(4, 41);
            tabPage_Cluster_Highlight.Margin = new Padding(4);
            tabPage_Cluster_Highlight.Name = Strings.TabPageClusterHighlightName;
            tabPage_Cluster_Highlight.Padding = new Padding(4);
            tabPage_Cluster_Highlight.Size = new Size(243, 244);
            tabPage_Cluster_Highlight.TabIndex = 1;
            tabPage_Cluster_Highlight.Text = Strings.TabPageClusterHighlightText;
            displaySettingsControl_Cluster_Highlight.DisplaySettings = clusterDisplaySettings2;
            displaySettingsControl_Cluster_Highlight.Dock = DockStyle.Fill;
            displaySettingsControl_Cluster_Highlight.Location = new Point(4, 4);
            displaySettingsControl_Cluster_Highlight.Margin = new Padding(4);
            displaySettingsControl_Cluster_Highlight.Name = Strings.ClusterHighlightSettingsName;
            displaySettingsControl_Cluster_Highlight.Size = new Size(261, 262);
            displaySettingsControl_Cluster_Highlight.TabIndex = 6;
            displaySettingsControl_Cluster_Highlight.Title = Strings.ClusterHighlightSettingsTitle;
            label_ZIndex.AutoSize = true;
            label_ZIndex.Dock = DockStyle.Fill;
            label_ZIndex.Location = new Point(11, 245);
            label_ZIndex.Margin = new Padding(11, 4, 11, 4);
            label_ZIndex.Name = Strings.LabelZIndexName;
            label_ZIndex.Size = new Size(246, 10);
            label_ZIndex.TabIndex = 25;
            label_ZIndex.Text = Strings.LabelZIndex;
            label_ZIndex.TextAlign = ContentAlignment.MiddleLeft;
            checkBox_Draggable.AutoSize = true;
            tableLayout.SetColumnSpan(checkBox_Draggable, 2);
            checkBox_Draggable.Dock = DockStyle.Fill;
            checkBox_Draggable.Location = new Point(247, 248);
            checkBox_Draggable.Margin = new Padding(4);
            checkBox_Draggable.Name = Strings.Draggable;
            checkBox_Draggable.Size = new Size(249, 38);
            checkBox_Draggable.TabIndex = 26;
            checkBox_Draggable.Text = Strings.CheckBox;
            checkBox_Draggable.UseVisualStyleBackColor = true;
            label_Draggable.AutoSize = true;
            label_Draggable.Dock = DockStyle.Fill;
            label_Draggable.Location = new Point(11, 248);
            label_Draggable.Margin = new Padding(11, 4, 11, 4);
            label_Draggable.Name = Strings.LabelDraggableName;
            label_Draggable.Size = new Size(246, 38);
            label_Draggable.TabIndex = 25;
            label_Draggable.Text = Strings.LabelDraggable;
            label_Draggable.TextAlign = ContentAlignment.MiddleLeft;
            checkBox_Visible.AutoSize = true;
            tableLayout.SetColumnSpan(checkBox_Visible, 2);
            checkBox_Visible.Dock = DockStyle.Fill;
            checkBox_Visible.Location = new Point(247, 250);
            checkBox_Visible.Margin = new Padding(4);
            checkBox_Visible.Name = Strings.Visible;
            checkBox_Visible.Size = new Size(249, 38);
            checkBox_Visible.TabIndex = 24;
            checkBox_Visible.Text = Strings.CheckBox;
            checkBox_Visible.UseVisualStyleBackColor = true;
            label_Visible.AutoSize = true;
            label_Visible.Dock = DockStyle.Fill;
            label_Visible.Location = new Point(11, 250);
            label_Visible.Margin = new Padding(11, 4, 11, 4);
            label_Visible.Name = Strings.LabelVisibleName;
            label_Visible.Size = new Size(246, 38);
            label_Visible.TabIndex = 39;
            label_Visible.Text = Strings.LabelVisible;
            label_Visible.TextAlign = ContentAlignment.MiddleLeft;
            label_ShowDescription.AutoSize = true;
            label_ShowDescription.Dock = DockStyle.Fill;
            label_ShowDescription.Location = new Point(11, 251);
            label_ShowDescription.Margin = new Padding(11, 4, 11, 4);
            label_ShowDescription.Name = Strings.LabelShowDescriptionName;
            label_ShowDescription.Size = new Size(246, 38);
            label_ShowDescription.TabIndex = 15;
            label_ShowDescription.Text = Strings.LabelShowDescription;
            label_ShowDescription.TextAlign = ContentAlignment.MiddleLeft;
            checkBox_ShowDescription.AutoSize = true;
            tableLayout.SetColumnSpan(checkBox_ShowDescription, 2);
            checkBox_ShowDescription.Dock = DockStyle.Fill;
            checkBox_ShowDescription.Location = new Point(247, 251);
            checkBox_ShowDescription.Margin = new Padding(4);
            checkBox_ShowDescription.Name = Strings.ShowDescription;
            checkBox_ShowDescription.Size = new Size(249, 38);
            checkBox_ShowDescription.TabIndex = 16;
            checkBox_ShowDescription.Text = Strings.CheckBox;
            checkBox_ShowDescription.UseVisualStyleBackColor = true;
            label_Inspectable.AutoSize = true;
            label_Inspectable.Dock = DockStyle.Fill;
            label_Inspectable.Location = new Point(11, 252);
            label_Inspectable.Margin = new Padding(11, 4, 11, 4);
            label_Inspectable.Name = Strings.LabelInspectableName;
            label_Inspectable.Size = new Size(246, 38);
            label_Inspectable.TabIndex = 35;
            label_Inspectable.Text = Strings.LabelInspectable;
            label_Inspectable.TextAlign = ContentAlignment.MiddleLeft;
            checkBox_Inspectable.AutoSize = true;
            tableLayout.SetColumnSpan(checkBox_Inspectable, 2);
            checkBox_Inspectable.Dock = DockStyle.Fill;
            checkBox_Inspectable.Location = new Point(247, 252);
            checkBox_Inspectable.Margin = new Padding(4);
            checkBox_Inspectable.Name = Strings.CheckBoxInspectableName;
            checkBox_Inspectable.Size = new Size(249, 38);
            checkBox_Inspectable.TabIndex = 18;
            checkBox_Inspectable.Text = Strings.LabelErrorText;
            checkBox_Inspectable.UseVisualStyleBackColor = true;
            label_Clickable.AutoSize = true;
            label_Clickable.Dock = DockStyle.Fill;
            label_Clickable.Location = new Point(11, 253);
            label_Clickable.Margin = new Padding(11, 4, 11, 4);
            label_Clickable.Name = Strings.LabelClickableName;
            label_Clickable.Size = new Size(246, 38);
            label_Clickable.TabIndex = 36;
            label_Clickable.Text = Strings.LabelClickable;
            label_Clickable.TextAlign = ContentAlignment.MiddleLeft;
            checkBox_Clickable.AutoSize = true;
            tableLayout.SetColumnSpan(checkBox_Clickable, 2);
            checkBox_Clickable.Dock = DockStyle.Fill;
            checkBox_Clickable.Location = new Point(247, 253);
            checkBox_Clickable.Margin = new Padding(4);
            checkBox_Clickable.Name = Strings.CheckBoxClickableName;
            checkBox_Clickable.Size = new Size(249, 38);
            checkBox_Clickable.TabIndex = 37;
            checkBox_Clickable.Text = Strings.CheckBox;
            checkBox_Clickable.UseVisualStyleBackColor = true;
            label_DoubleClickable.AutoSize = true;
            label_DoubleClickable.Dock = DockStyle.Fill;
            label_DoubleClickable.Location = new Point(11, 254);
            label_DoubleClickable.Margin = new Padding(11, 4, 11, 4);
            label_DoubleClickable.Name = Strings.LabelDoubleClickableName;
            label_DoubleClickable.Size = new Size(246, 38);
            label_DoubleClickable.TabIndex = 38;
            label_DoubleClickable.Text = Strings.LabelDoubleClickable;
            label_DoubleClickable.TextAlign = ContentAlignment.MiddleLeft;
            checkBox_DoubleClickable.AutoSize = true;
            tableLayout.SetColumnSpan(checkBox_DoubleClickable, 2);
            checkBox_DoubleClickable.Dock = DockStyle.Fill;
            checkBox_DoubleClickable.Location = new Point(247, 254);
            checkBox_DoubleClickable.Margin = new Padding(4);
            checkBox_DoubleClickable.Name = Strings.CheckBoxDoubleClickableName;
            checkBox_DoubleClickable.Size = new Size(249, 38);
            checkBox_DoubleClickable.TabIndex = 10;
            checkBox_DoubleClickable.Text = Strings.CheckBox;
            checkBox_DoubleClickable.UseVisualStyleBackColor = true;
            button_Apply.Dock = DockStyle.Right;
            button_Apply.Image = Properties.Resources.icc;
            button_Apply.Location = new Point(255, 299);
            button_Apply.Margin = new Padding(4);
            button_Apply.Name = Strings.ButtonApply;
            button_Apply.RightToLeft = RightToLeft.No;
            button_Apply.Size = new Size(134, 47);
            button_Apply.TabIndex = 45;
            button_Apply.Text = Strings.ButtonApplyText;
            button_Apply.TextAlign = ContentAlignment.MiddleRight;
            button_Apply.TextImageRelation = TextImageRelation.ImageBeforeText;
            button_Apply.UseVisualStyleBackColor = true;
            label_Error.AutoSize = true;
            tableLayout.SetColumnSpan(label_Error, 3);
            label_Error.Dock = DockStyle.Fill;
            label_Error.ForeColor = Color.Red;
            label_Error.Location = new Point(11, 147);
            label_Error.Margin = new Padding(11, 4, 8, 4);
            label_Error.Name = Strings.LabelErrorName;
            label_Error.Size = new Size(257, 35);
            label_Error.TabIndex = 29;
            label_Error.Text = Strings.LabelErrorText;
            label_Error.TextAlign = ContentAlignment.MiddleLeft;
            tableLayout.SetColumnSpan(textBox_ZIndex, 2);
            textBox_ZIndex.Dock = DockStyle.Fill;
            textBox_ZIndex.Location = new Point(247, 245);
            textBox_ZIndex.Margin = new Padding(4);
            textBox_ZIndex.Name = Strings.TextBoxZIndex;
            textBox_ZIndex.Size = new Size(249, 10);
            textBox_ZIndex.TabIndex = 43;
            textBox_ZIndex.Text = string.Empty;
            button_Undo.Image = Properties.Resources.ResourceBitmapF;
            button_Undo.Location = new Point(258, 299);
            button_Undo.Margin = new Padding(4);
            button_Undo.Name = Strings.ButtonUndo;
            button_Undo.Size = new Size(133, 47);
            button_Undo.TabIndex = 31;
            button_Undo.Text = Strings.ButtonUndoText;
            button_Undo.TextAlign = ContentAlignment.MiddleRight;
            button_Undo.TextImageRelation = TextImageRelation.ImageBeforeText;
            button_Undo.UseVisualStyleBackColor = true;
            label_Cluster_Inspectable.AutoSize = true;
            label_Cluster_Inspectable.Dock = DockStyle.Fill;
            label_Cluster_Inspectable.Location = new Point(11, 259);
            label_Cluster_Inspectable.Margin = new Padding(11, 4, 11, 4);
            label_Cluster_Inspectable.Name = Strings.LabelClusterInspectableName;
            label_Cluster_Inspectable.Size = new Size(246, 38);
            label_Cluster_Inspectable.TabIndex = 11;
            label_Cluster_Inspectable.Text = Strings.LabelClusterInspectable;
            label_Cluster_Inspectable.TextAlign = ContentAlignment.MiddleLeft;
            label_Cluster_Clickable.AutoSize = true;
            label_Cluster_Clickable.Dock = DockStyle.Fill;
            label_Cluster_Clickable.Location = new Point(11, 260);
            label_Cluster_Clickable.Margin = new Padding(11, 4, 11, 4);
            label_Cluster_Clickable.Name = Strings.LabelClusterClickableName;
            label_Cluster_Clickable.Size = new Size(246, 38);
            label_Cluster_Clickable.TabIndex = 13;
            label_Cluster_Clickable.Text = Strings.LabelClusterClickable;
            label_Cluster_Clickable.TextAlign = ContentAlignment.MiddleLeft;
            checkBox_Cluster_Inspectable.AutoSize = true;
            tableLayout.SetColumnSpan(checkBox_Cluster_Inspectable, 2);
            checkBox_Cluster_Inspectable.Dock = DockStyle.Fill;
            checkBox_Cluster_Inspectable.Location = new Point(247, 259);
            checkBox_Cluster_Inspectable.Margin = new Padding(4);
            checkBox_Cluster_Inspectable.Name = Strings.ClusterInspectable;
            checkBox_Cluster_Inspectable.Size = new Size(249, 38);
            checkBox_Cluster_Inspectable.TabIndex = 12;
            checkBox_Cluster_Inspectable.Text = Strings.CheckBox;
            checkBox_Cluster_Inspectable.UseVisualStyleBackColor = true;
            checkBox_Cluster_Clickable.AutoSize = true;
            tableLayout.SetColumnSpan(checkBox_Cluster_Clickable, 2);
            checkBox_Cluster_Clickable.Dock = DockStyle.Fill;
            checkBox_Cluster_Clickable.Location = new Point(247, 260);
            checkBox_Cluster_Clickable.Margin = new Padding(4);
            checkBox_Cluster_Clickable.Name = Strings.ClusterClickable;
            checkBox_Cluster_Clickable.Size = new Size(249, 38);
            checkBox_Cluster_Clickable.TabIndex = 33;
            checkBox_Cluster_Clickable.Text = Strings.CheckBox;
            checkBox_Cluster_Clickable.UseVisualStyleBackColor = true;
            tableLayout.SetColumnSpan(contentControl_Title, 3);
            contentControl_Title.Dock = DockStyle.Fill;
            contentControl_Title.Location = new Point(4, 4);
            contentControl_Title.Margin = new Padding(4);
            contentControl_Title.Name = Strings.TitleName;
            contentControl_Title.Size = new Size(241, 50);
            contentControl_Title.TabIndex = 3;
            contentControl_Title.Title = Strings.TitleTitle;
            tableLayout.SetColumnSpan(contentControl_Description, 3);
            contentControl_Description.Dock = DockStyle.Fill;
            contentControl_Description.Location = new Point(4, 263);
            contentControl_Description.Margin = new Padding(4);
            contentControl_Description.Name = Strings.DescriptionName;
            contentControl_Description.Size = new Size(241, 50);
            contentControl_Description.TabIndex = 7;
            contentControl_Description.Title = Strings.DescriptionTitle;
            tableLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayout.ColumnCount = 3;
            tableLayout.ColumnStyles.Add(new ColumnStyle());
            tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayout.ColumnStyles.Add(new ColumnStyle());
            tableLayout.Controls.Add(tabControl_Description, 0, 1);
            tableLayout.Controls.Add(label_ZIndex, 0, 12);
            tableLayout.Controls.Add(checkBox_Draggable, 1, 11);
            tableLayout.Controls.Add(label_Draggable, 0, 11);
            tableLayout.Controls.Add(checkBox_Visible, 1, 10);
            tableLayout.Controls.Add(label_Visible, 0, 10);
            tableLayout.Controls.Add(label_ShowDescription, 0, 6);
            tableLayout.Controls.Add(checkBox_ShowDescription, 1, 6);
            tableLayout.Controls.Add(label_Inspectable, 0, 7);
            tableLayout.Controls.Add(checkBox_Inspectable, 1, 7);
            tableLayout.Controls.Add(label_Clickable, 0, 8);
            tableLayout.Controls.Add(checkBox_Clickable, 1, 8);
            tableLayout.Controls.Add(label_DoubleClickable, 0, 9);
            tableLayout.Controls.Add(checkBox_DoubleClickable, 1, 9);
            tableLayout.Controls.Add(button_Apply, 1, 15);
            tableLayout.Controls.Add(label_Error, 0, 13);
            tableLayout.Controls.Add(tabControl_Foam, 0, 3);
            tableLayout.Controls.Add(textBox_ZIndex, 1, 12);
            tableLayout.Controls.Add(button_Undo, 2, 15);
            tableLayout.Controls.Add(label_Cluster_Inspectable, 0, 4);
            tableLayout.Controls.Add(label_Cluster_Clickable, 0, 5);
            tableLayout.Controls.Add(checkBox_Cluster_Inspectable, 1, 4);
            tableLayout.Controls.Add(checkBox_Cluster_Clickable, 1, 5);
            tableLayout.Controls.Add(contentControl_Title, 0, 0);
            tableLayout.Controls.Add(contentControl_Description, 0, 2);
            tableLayout.Dock = DockStyle.Fill;
            tableLayout.Location = new Point(4, 36);
            tableLayout.Margin = new Padding(4);
            tableLayout.Name = Strings.TableLayoutName;
            tableLayout.RowCount = 16;
            tableLayout.RowStyles.Add(new RowStyle());
            tableLayout.RowStyles.Add(new RowStyle());
            tableLayout.RowStyles.Add(new RowStyle());
            tableLayout.RowStyles.Add(new RowStyle());
            tableLayout.RowStyles.Add(new RowStyle());
            tableLayout.RowStyles.Add(new RowStyle());
            tableLayout.RowStyles.Add(new RowStyle());
            tableLayout.RowStyles.Add(new RowStyle());
            tableLayout.RowStyles.Add(new RowStyle());
            tableLayout.RowStyles.Add(new RowStyle());
            tableLayout.RowStyles.Add(new RowStyle());
            tableLayout.RowStyles.Add(new RowStyle());
            tableLayout.RowStyles.Add(new RowStyle());
            tableLayout.RowStyles.Add(new RowStyle());
            tableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayout.RowStyles.Add(new RowStyle());
            tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tableLayout.Size = new Size(177, 300);
            tableLayout.TabIndex = 2;
            tableLayout.SetColumnSpan(tabControl_Foam, 3);
            tabControl_Foam.Controls.Add(tabPage_Default);
            tabControl_Foam.Controls.Add(tabPage_Highlight);
            tabControl_Foam.Dock = DockStyle.Fill;
            tabControl_Foam.Location = new Point(4, 243);
            tabControl_Foam.Margin = new Padding(4);
            tabControl_Foam.Name = Strings.TabControlFoamName;
            tabControl_Foam.SelectedIndex = 0;
            tabControl_Foam.Size = new Size(241, 182);
            tabControl_Foam.TabIndex = 8;
            tabPage_Default.BackColor = SystemColors.Control;
            tabPage_Default.Controls.Add(displaySettingsControl_Foam);
            tabPage_Default.Location = new Point(4, 41);
            tabPage_Default.Margin = new Padding(4);
            tabPage_Default.Name = Strings.TabPageDefaultName;
            tabPage_Default.Padding = new Padding(4);
            tabPage_Default.Size = new Size(243, 171);
            tabPage_Default.TabIndex = 0;
            tabPage_Default.Text = Strings.TabPageDefaultText;
            foamPinDisplaySettings1.Size = MarkerSizeOption.Large;
            foamPinDisplaySettings1.TextFontFamily = Strings.Arial;
            foamPinDisplaySettings1.TextFontSize = 12;
            foamPinDisplaySettings1.TextFontStyle = FontStyle.Regular;
            foamPinDisplaySettings1.TextPosition = MarkerTextPositionOption.Inside;
            displaySettingsControl_Foam.DisplaySettings = foamPinDisplaySettings1;
            displaySettingsControl_Foam.Dock = DockStyle.Fill;
            displaySettingsControl_Foam.Location = new Point(4, 4);
            displaySettingsControl_Foam.Margin = new Padding(4);
            displaySettingsControl_Foam.Name = Strings.FoamSettingsName;
            displaySettingsControl_Foam.Size = new Size(261, 172);
            displaySettingsControl_Foam.TabIndex = 9;
            displaySettingsControl_Foam.Title = "";
            tabPage_Highlight.BackColor = SystemColors.Control;
            tabPage_Highlight.Controls.Add(displaySettingsControl_Foam_Highlight);
            tabPage_Highlight.Location = new Point(4, 41);
            tabPage_Highlight.Margin = new Padding(4);
            tabPage_Highlight.Name = Strings.TabPageHighlightName;
            tabPage_Highlight.Padding = new Padding(4);
            tabPage_Highlight.Size = new Size(243, 171);
            tabPage_Highlight.TabIndex = 1;
            tabPage_Highlight.Text = Strings.TabPageHighlightText;
            foamPinDisplaySettings2.Size = MarkerSizeOption.Large;
            foamPinDisplaySettings2.TextFontFamily = Strings.Arial;
            foamPinDisplaySettings2.TextFontSize = 12;
            foamPinDisplaySettings2.TextFontStyle = FontStyle.Regular;
            foamPinDisplaySettings2.TextPosition = MarkerTextPositionOption.Inside;
            displaySettingsControl_Foam_Highlight.DisplaySettings = foamPinDisplaySettings2;
            displaySettingsControl_Foam_Highlight.Dock = DockStyle.Fill;
            displaySettingsControl_Foam_Highlight.Location = new Point(4, 4);
            displaySettingsControl_Foam_Highlight.Margin = new Padding(4);
            displaySettingsControl_Foam_Highlight.Name = Strings.FoamHighlightSettingsName;
            displaySettingsControl_Foam_Highlight.Size = new Size(261, 172);
            displaySettingsControl_Foam_Highlight.TabIndex = 10;
            displaySettingsControl_Foam_Highlight.Title = "";
            groupBox.Controls.Add(tableLayout);
            groupBox.Dock = DockStyle.Fill;
            groupBox.Location = new Point(0, 0);
            groupBox.Margin = new Padding(4);
            groupBox.Name = Strings.GroupBoxName;
            groupBox.Padding = new Padding(4);
            groupBox.Size = new Size(238, 301);
            groupBox.TabIndex = 1;
            groupBox.TabStop = false;
            groupBox.Text = Strings.GroupBoxText;
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(groupBox);
            this.Name = Strings.ControlName;
            this.Size = new Size(238, 301);
            tabControl_Description.ResumeLayout(false);
            tabPage_Cluster_Default.ResumeLayout(false);
            tabPage_Cluster_Highlight.ResumeLayout(false);
            tableLayout.ResumeLayout(false);
            tableLayout.PerformLayout();
            tabControl_Foam.ResumeLayout(false);
            tabPage_Default.ResumeLayout(false);
            tabPage_Highlight.ResumeLayout(false);
            groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
