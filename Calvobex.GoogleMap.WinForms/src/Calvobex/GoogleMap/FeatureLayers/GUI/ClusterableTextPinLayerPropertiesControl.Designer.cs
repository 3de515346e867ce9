namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
    using Calvobex.GoogleMap.DisplaySettings.Clusters;
    using Calvobex.GoogleMap.DisplaySettings.Markers;
    using Calvobex.GoogleMap.GUI.Events;

    /// <summary>
    /// Cluster taggable text pin layer properties GUI editor.
    /// </summary>
    partial class ClusterableTextPinLayerPropertiesControl
    {
        #region Fields
        #region Containers

        /// <summary>
        /// Component container
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Surround panel
        /// </summary>
        private GroupBox PanelSurround;

        /// <summary>
        /// Table layout panel
        /// </summary>
        private TableLayoutPanel TableLayoutPanelProperties;

        /// <summary>
        /// Cluster content control
        /// </summary>
        private Calvobex.GoogleMap.GUI.ContentControl ControlLayerTitle;

        /// <summary>
        /// Text pin content control
        /// </summary>
        private Calvobex.GoogleMap.GUI.ContentControl ControlTextPinContent;

        /// <summary>
        /// Cluster tab container
        /// </summary>
        private TabControl TabContainerCluster;

        /// <summary>
        /// Cluster tab
        /// </summary>
        private TabPage TabPageCluster;

        /// <summary>
        /// Cluster display settings control
        /// </summary>
        private Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl ClusterDisplaySettingsControl;

        /// <summary>
        /// Cluster highlight tab 
        /// </summary>
        private TabPage TabPageClusterHighlight;

        /// <summary>
        /// Cluster highlight display settings control
        /// </summary>
        private Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl ClusterHighlightDisplaySettingsControl;

        /// <summary>
        /// Cluster clickable label
        /// </summary>
        private System.Windows.Forms.Label LabelClusterClickable;

        /// <summary>
        /// Cluster clickable check box
        /// </summary>
        private System.Windows.Forms.CheckBox CheckBoxClusterClickable;

        /// <summary>
        /// Cluster inspectable label
        /// </summary>
        private System.Windows.Forms.Label LabelClusterInspectable;

        /// <summary>
        /// Cluster inspectable check box
        /// </summary>
        private System.Windows.Forms.CheckBox CheckBoxClusterInspectable;

        /// <summary>
        /// Transaction button
        /// </summary>
        private Button ButtonSave;

        /// <summary>
        /// Error label
        /// </summary>
        private System.Windows.Forms.Label ErrorLabel;

        /// <summary>
        /// Display tab container
        /// </summary>
        private TabControl TextPinDisplaySettingsTabContainer;

        /// <summary>
        /// Display tab
        /// </summary>
        private TabPage TabPageDisplaySetting;

        /// <summary>
        /// Display settings control
        /// </summary>
        private Calvobex.GoogleMap.DisplaySettings.GUI.TextPinDisplaySettingsControl DisplaySettingsControl;

        /// <summary>
        /// Highlights tab
        /// </summary>
        private TabPage TabPageHighlight;

        /// <summary>
        /// Highlight display settings control
        /// </summary>
        private Calvobex.GoogleMap.DisplaySettings.GUI.TextPinDisplaySettingsControl HighlightDisplaySettingsControl;

        /// <summary>
        /// ZIndex text box 
        /// </summary>
        private System.Windows.Forms.TextBox TextBoxZIndex;

        /// <summary>
        /// Button reset
        /// </summary>
        private Button ButtonReset;

        /// <summary>
        /// ZIndex label
        /// </summary>
        private System.Windows.Forms.Label LabelZIndex;
        #endregion

        #region Controls
        
        /// <summary>
        /// Visible label
        /// </summary>
        private Label LabelVisible;

        /// <summary>
        /// Visible check box
        /// </summary>
        private CheckBox CheckBoxVisible;

        /// <summary>
        /// Show Description label
        /// </summary>
        private Label LabelShowDescription;

        /// <summary>
        /// Show Description check box
        /// </summary>
        private CheckBox CheckBoxShowDescription;

        /// <summary>
        /// Draggable label
        /// </summary>
        private Label LabelDraggable;

        /// <summary>
        /// Draggable check box
        /// </summary>
        private CheckBox CheckBoxDraggable;

        /// <summary>
        /// Inspectable label
        /// </summary>
        private Label LabelInspectable;

        /// <summary>
        /// Inspectable check box
        /// </summary>
        private CheckBox CheckBoxInspectable;

        /// <summary>
        /// Clickable label
        /// </summary>
        private Label LabelClickable;

        /// <summary>
        /// Clickable check box
        /// </summary>
        private CheckBox CheckBoxClickable;

        /// <summary>
        /// Double clickable label
        /// </summary>
        private Label LabelDoubleClickable;

        /// <summary>
        /// Double clickable check box
        /// </summary>
        private CheckBox CheckBoxDoubleClickable;
        #endregion
        #endregion

        #region Events
        /// <summary>
        /// Triggered if the layer properties have been changed
        /// </summary>
        public event EventHandler LayerPropertiesChanged;
        #endregion

        #region Properties
        /// <summary>
        /// Layer to be edited
        /// </summary>
        /// <returns>Layer object</returns>
        public ClusterableTextPinLayer Layer
        {
            get
            {
                return this.layer;
            }
            set
            {
                this.layer = value;

                // visualize the layer
                this.UpdateControl();
            }
        }

        /// <summary>
        /// Layer's title
        /// </summary>
        /// <returns>Layer's title</returns>
        public string Title
        {
            get
            {
                return this.PanelSurround.Text;
            }
            set
            {
                this.PanelSurround.Text = value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initialize this control
        /// </summary>
        public ClusterableTextPinLayerPropertiesControl()
        {
            this.components = null; // must call to avoid complain that this field will remain null

            this.isProcessing = false;

            // create the controls
            this.InitializeComponent();

            // connect user's actions
            this.CheckBoxVisible.CheckedChanged += this.OnLayerPropertyChanged;
            this.CheckBoxInspectable.CheckedChanged += this.OnLayerPropertyChanged;
            this.CheckBoxDraggable.CheckedChanged += this.OnLayerPropertyChanged;
            this.ClusterDisplaySettingsControl.DisplaySettingsChanged += this.OnLayerPropertyChanged;
            this.ClusterHighlightDisplaySettingsControl.DisplaySettingsChanged += this.OnLayerPropertyChanged;
            this.TextBoxZIndex.TextChanged += this.OnLayerPropertyChanged;
            this.CheckBoxShowDescription.CheckedChanged += this.OnLayerPropertyChanged;
            this.DisplaySettingsControl.DisplaySettingsChanged += this.OnLayerPropertyChanged;
            this.HighlightDisplaySettingsControl.DisplaySettingsChanged += this.OnLayerPropertyChanged;
            this.ControlLayerTitle.ContentChanged += this.OnClusterContentChanged;
            this.CheckBoxClickable.CheckedChanged += this.OnLayerPropertyChanged;
            this.CheckBoxDoubleClickable.CheckedChanged += this.OnLayerPropertyChanged;
            this.ButtonSave.Click += this.OnButtonSaveClick;
            this.ButtonReset.Click += this.OnButtonResetClick;
            this.CheckBoxClusterClickable.CheckedChanged += this.OnLayerPropertyChanged;
            this.CheckBoxClusterInspectable.CheckedChanged += this.OnLayerPropertyChanged;
            this.TabContainerCluster.Visible = false;
            this.ControlTextPinContent.ContentChanged += this.OnTextPinContentChanged;

            this.ControlTextPinContent.SetContent(false);
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Fill the controls with the properties of the layer
        /// </summary>
        private void UpdateControl()
        {
            this.ErrorLabel.Text = "";

            if (this.layer == null)
            {
                this.ErrorLabel.Text = "Layer is undefined";
                return;
            }

            this.isProcessing = true;

            this.ButtonSave.Text = "";

            this.CheckBoxVisible.Checked = this.layer.Visible;
            this.CheckBoxDraggable.Checked = this.layer.Draggable;
            this.CheckBoxInspectable.Checked = this.layer.Inspectable;
            this.CheckBoxClickable.Checked = this.layer.Clickable;
            this.CheckBoxDoubleClickable.Checked = this.layer.DoubleClickable;
            this.TextBoxZIndex.Text = this.layer.ZIndex.ToString();
            this.CheckBoxShowDescription.Checked = this.layer.ShowDescription;

            this.DisplaySettingsControl.DisplaySettings = this.layer.DisplaySettings;
            this.HighlightDisplaySettingsControl.DisplaySettings = this.layer.HighlightDisplaySettings;
            this.ClusterDisplaySettingsControl.DisplaySettings = this.layer.ClusterDisplaySettings;
            this.ClusterHighlightDisplaySettingsControl.DisplaySettings = this.layer.ClusterHighlightDisplaySettings;

            this.CheckBoxClusterInspectable.Checked = this.layer.ClusterInspectable;
            this.CheckBoxClusterClickable.Checked = this.layer.ClusterClickable;

            this.isProcessing = false;
        }

        /// <summary>
        /// Toggle the visibility of the cluster panel
        /// </summary>
        /// <param name="sender">Source caller</param>
        /// <param name="e">Event arguments</param>
        private void OnClusterContentChanged(object sender, ContentChangedEventArgs e)
        {
            int height;

            height = this.TabContainerCluster.Height;
            this.TabContainerCluster.Visible = e.Added;

            if (e.Added)
            {
                this.Height = this.Height + height;
            }
            else
            {
                this.Height = this.Height - height;
            }            
        }

        /// <summary>
        /// Toggle the visibility of the text pin panel
        /// </summary>
        /// <param name="sender">Source caller</param>
        /// <param name="e">Event arguments</param>
        private void OnTextPinContentChanged(object sender, ContentChangedEventArgs e)
        {
            int height;

            height = this.TextPinDisplaySettingsTabContainer.Height;
            this.TextPinDisplaySettingsTabContainer.Visible = e.Added;

            if (e.Added)
            {
                this.Height = this.Height + height;
            }
            else
            {
                this.Height = this.Height - height;  
            }
        }
        
        /// <summary>
        /// Trigger the button save control
        /// </summary>
        /// <param name="sender">Source caller</param>
        /// <param name="e">Event arguments</param>
        private void OnLayerPropertyChanged(object sender, System.EventArgs e)
        {
            if (this.isProcessing)
            {
                return;
            }

            this.ButtonSave.Text = "";
        }

        /// <summary>
        /// Commit the updates of the layer
        /// </summary>
        /// <param name="sender">Source caller</param>
        /// <param name="e">Event arguments</param>
        private void OnButtonSaveClick(object sender, System.EventArgs e)
        {
            this.ErrorLabel.Text = "";

            if (this.layer == null)
            {
                this.ErrorLabel.Text = "Layer is undefined";
                return;
            }

            if (string.IsNullOrEmpty(this.TextBoxZIndex.Text))
            {
                this.ErrorLabel.Text = "ZIndex is undefined";
                this.TextBoxZIndex.Text = "0";
                return;
            }

            int value;

            bool isNumber = int.TryParse(this.TextBoxZIndex.Text, out value) != false;

            if (isNumber == false)
            {
                this.ErrorLabel.Text = "ZIndex should be a number";
                this.TextBoxZIndex.Text = "0"; 
                return;
            }

            if (value < 0)
            {
                this.ErrorLabel.Text = "ZIndex should be a number";
                this.TextBoxZIndex.Text = "0";
                return;
            }
   
            try
            {
                this.ButtonSave.Text = "";

                do
                {
                    this.layer.ZIndex = value;

                    this.layer.Draggable = this.CheckBoxDraggable.Checked;
                    this.layer.Visible = this.CheckBoxVisible.Checked;
                    this.layer.Clickable = this.CheckBoxClickable.Checked;
                    this.layer.DoubleClickable = this.CheckBoxDoubleClickable.Checked;

                    this.layer.ClusterHighlightDisplaySettings = this.ClusterHighlightDisplaySettingsControl.DisplaySettings;
                    this.ClusterHighlightDisplaySettingsControl.SaveDisplaySettingsFromUi();
                    
                    this.layer.ClusterInspectable = this.CheckBoxClusterInspectable.Checked;
                    this.layer.ClusterDisplaySettings = this.ClusterDisplaySettingsControl.DisplaySettings;
                    this.ClusterDisplaySettingsControl.SaveDisplaySettingsFromUi();

                    this.layer.ClusterClickable = this.CheckBoxClusterClickable.Checked;
                    this.layer.Inspectable = this.CheckBoxInspectable.Checked;
                    this.DisplaySettingsControl.SaveDisplaySettingsFromUi();

                    this.layer.DisplaySettings = this.DisplaySettingsControl.DisplaySettings;
                    this.layer.HighlightDisplaySettings = this.HighlightDisplaySettingsControl.DisplaySettings;

                    this.layer.ShowDescription = this.CheckBoxShowDescription.Checked;
                    this.HighlightDisplaySettingsControl.SaveDisplaySettingsFromUi();

                    EventHandler handler = this.LayerPropertiesChanged;
                    if (handler == null)
                    {
                        break;
                    }

                    handler(this, new EventArgs());

                } while (false);
            }
            catch (Exception ex)
            {
                this.ErrorLabel.Text = ex.Message;
            }

            return;
        }
        
        /// <summary>
        /// Reload the layer properties into the controls
        /// </summary>
        /// <param name="sender">Source caller</param>
        /// <param name="e">Event arguments</param>
        private void OnButtonResetClick(object sender, System.EventArgs e)
        {
            this.UpdateControl();
            return;
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Release resource if managed
        /// </summary>
        /// <param name="disposing">Flag to clean user's components</param>
        protected override void Dispose(bool disposing)
        {
            bool i = disposing;

            while (true)
            {
                if (i == false)
                {
                    break;
                }

                int i1 = this.components != null ? 1 : 0;

                if (i1 == 0)
                {
                    break;
                }

                this.components.Dispose();
                break;
            }

            base.Dispose(disposing);
            return;
        }

        /// <summary>
        /// Create and lay out the controls
        /// </summary>
        /// <returns>Nothing</returns>
        private void InitializeComponent()
        {
            ClusterDisplaySettings clusterDisplaySettings = new ClusterDisplaySettings();
            ClusterDisplaySettings clusterHighlightsDisplaySettings = new ClusterDisplaySettings();

            TextPinDisplaySettings displaySettings = new TextPinDisplaySettings();
            TextPinDisplaySettings highlightDisplaySettings = new TextPinDisplaySettings();
            
            this.PanelSurround = new System.Windows.Forms.GroupBox();
            this.TableLayoutPanelProperties = new System.Windows.Forms.TableLayoutPanel();
            
            this.TabContainerCluster = new System.Windows.Forms.TabControl();
            this.TabPageCluster = new System.Windows.Forms.TabPage();
            this.ClusterDisplaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl();
            this.TabPageClusterHighlight = new System.Windows.Forms.TabPage();
            this.ClusterHighlightDisplaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl();

            this.LabelZIndex = new System.Windows.Forms.Label();
            this.CheckBoxDraggable = new System.Windows.Forms.CheckBox();
            this.LabelDraggable = new System.Windows.Forms.Label();
            this.CheckBoxVisible = new System.Windows.Forms.CheckBox();
            this.LabelVisible = new System.Windows.Forms.Label();
            this.LabelShowDescription = new System.Windows.Forms.Label();
            this.CheckBoxShowDescription = new System.Windows.Forms.CheckBox();
            this.LabelInspectable = new System.Windows.Forms.Label();
            this.CheckBoxInspectable = new System.Windows.Forms.CheckBox();
            this.LabelClickable = new System.Windows.Forms.Label();
            this.CheckBoxClickable = new System.Windows.Forms.CheckBox();
            this.LabelDoubleClickable = new System.Windows.Forms.Label();
            this.CheckBoxDoubleClickable = new System.Windows.Forms.CheckBox();
            this.ButtonSave = new System.Windows.Forms.Button();
            this.ErrorLabel = new System.Windows.Forms.Label();

            this.TextPinDisplaySettingsTabContainer = new System.Windows.Forms.TabControl();
            this.TabPageDisplaySetting = new System.Windows.Forms.TabPage();
            this.DisplaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.TextPinDisplaySettingsControl();
            this.TabPageHighlight = new System.Windows.Forms.TabPage();
            this.HighlightDisplaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.TextPinDisplaySettingsControl();
            this.TextBoxZIndex = new System.Windows.Forms.TextBox();
            this.ButtonReset = new System.Windows.Forms.Button();

            this.LabelClusterInspectable = new System.Windows.Forms.Label();
            this.LabelClusterClickable = new System.Windows.Forms.Label();
            this.CheckBoxClusterInspectable = new System.Windows.Forms.CheckBox();
            this.CheckBoxClusterClickable = new System.Windows.Forms.CheckBox();
            this.ControlLayerTitle = new Calvobex.GoogleMap.GUI.ContentControl();
            this.ControlTextPinContent = new Calvobex.GoogleMap.GUI.ContentControl();

            this.PanelSurround.SuspendLayout();
            this.TableLayoutPanelProperties.SuspendLayout();
            this.TabContainerCluster.SuspendLayout();
            this.TabPageCluster.SuspendLayout();
            this.TabPageClusterHighlight.SuspendLayout();
            this.TextPinDisplaySettingsTabContainer.SuspendLayout();
            this.TabPageDisplaySetting.SuspendLayout();
            this.TabPageHighlight.SuspendLayout();
            this.SuspendLayout();

            //
            // PanelSurround
            //
            this.PanelSurround.Controls.Add(this.TableLayoutPanelProperties);
            this.PanelSurround.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelSurround.Location = new System.Drawing.Point(0, 0);
            this.PanelSurround.Margin = new System.Windows.Forms.Padding(4);
            this.PanelSurround.Name = "PanelSurround";
            this.PanelSurround.Padding = new System.Windows.Forms.Padding(4);
            this.PanelSurround.Size = new System.Drawing.Size(238, 326);
            this.PanelSurround.TabIndex = 1;
            this.PanelSurround.TabStop = false;
            this.PanelSurround.Text = "&&&";

            //
            // TableLayoutPanelProperties
            //
            this.TableLayoutPanelProperties.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.TableLayoutPanelProperties.ColumnCount = 3;
            this.TableLayoutPanelProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanelProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanelProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanelProperties.Controls.Add(this.TabContainerCluster, 0, 1);
            this.TableLayoutPanelProperties.Controls.Add(this.LabelZIndex, 0, 32);
            this.TableLayoutPanelProperties.Controls.Add(this.CheckBoxDraggable, 1, 31);
            this.TableLayoutPanelProperties.Controls.Add(this.LabelDraggable, 0, 31);
            this.TableLayoutPanelProperties.Controls.Add(this.CheckBoxVisible, 1, 23);
            this.TableLayoutPanelProperties.Controls.Add(this.LabelVisible, 0, 23);
            this.TableLayoutPanelProperties.Controls.Add(this.LabelShowDescription, 0, 15);
            this.TableLayoutPanelProperties.Controls.Add(this.CheckBoxShowDescription, 1, 15);
            this.TableLayoutPanelProperties.Controls.Add(this.LabelInspectable, 0, 28);
            this.TableLayoutPanelProperties.Controls.Add(this.CheckBoxInspectable, 1, 28);
            this.TableLayoutPanelProperties.Controls.Add(this.LabelDoubleClickable, 0, 30);
            this.TableLayoutPanelProperties.Controls.Add(this.LabelClusterInspectable, 0, 5);
            this.TableLayoutPanelProperties.Controls.Add(this.ButtonSave, 1, 16);
            this.TableLayoutPanelProperties.Controls.Add(this.CheckBoxClickable, 1, 29);
            this.TableLayoutPanelProperties.Controls.Add(this.ButtonReset, 2, 16);
            this.TableLayoutPanelProperties.Controls.Add(this.CheckBoxClusterClickable, 1, 12);
            this.TableLayoutPanelProperties.Controls.Add(this.TextPinDisplaySettingsTabContainer, 0, 3);
            this.TableLayoutPanelProperties.Controls.Add(this.ControlLayerTitle, 0, 0);
            this.TableLayoutPanelProperties.Controls.Add(this.CheckBoxDoubleClickable, 1, 30);
            this.TableLayoutPanelProperties.Controls.Add(this.ControlTextPinContent, 0, 2);
            this.TableLayoutPanelProperties.Controls.Add(this.CheckBoxClusterInspectable, 1, 5);
            this.TableLayoutPanelProperties.Controls.Add(this.LabelClickable, 0, 29);
            this.TableLayoutPanelProperties.Controls.Add(this.LabelClusterClickable, 0, 12);
            this.TableLayoutPanelProperties.Controls.Add(this.TextBoxZIndex, 1, 32);
            this.TableLayoutPanelProperties.Controls.Add(this.ErrorLabel, 0, 33);
            this.TableLayoutPanelProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanelProperties.Location = new System.Drawing.Point(4, 36);
            this.TableLayoutPanelProperties.Margin = new System.Windows.Forms.Padding(4);
            this.TableLayoutPanelProperties.Name = "TableLayoutPanelProperties";
            this.TableLayoutPanelProperties.RowCount = 35;
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLayoutPanelProperties.Size = new System.Drawing.Size(177, 327);
            this.TableLayoutPanelProperties.TabIndex = 2;

            //
            // TabContainerCluster
            //
            this.TableLayoutPanelProperties.SetColumnSpan(this.TabContainerCluster, 3);
            this.TabContainerCluster.Controls.Add(this.TabPageCluster);
            this.TabContainerCluster.Controls.Add(this.TabPageClusterHighlight);
            this.TabContainerCluster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContainerCluster.Location = new System.Drawing.Point(4, 62);
            this.TabContainerCluster.Margin = new System.Windows.Forms.Padding(4);
            this.TabContainerCluster.Name = "TabContainerCluster";
            this.TabContainerCluster.SelectedIndex = 0;
            this.TabContainerCluster.ShowToolTips = true;
            this.TabContainerCluster.Size = new System.Drawing.Size(241, 242);
            this.TabContainerCluster.TabIndex = 4;

            //
            // TabPageCluster
            //
            this.TabPageCluster.BackColor = System.Drawing.SystemColors.Control;
            this.TabPageCluster.Controls.Add(this.ClusterDisplaySettingsControl);
            this.TabPageCluster.Location = new System.Drawing.Point(4, 41);
            this.TabPageCluster.Margin = new System.Windows.Forms.Padding(4);
            this.TabPageCluster.Name = "TabPageCluster";
            this.TabPageCluster.Padding = new System.Windows.Forms.Padding(4);
            this.TabPageCluster.Size = new System.Drawing.Size(243, 244);
            this.TabPageCluster.TabIndex = 0;
            this.TabPageCluster.Text = "Cluster";

            //
            // ClusterDisplaySettingsControl
            //
            this.ClusterDisplaySettingsControl.DisplaySettings = clusterDisplaySettings;
            this.ClusterDisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClusterDisplaySettingsControl.Location = new System.Drawing.Point(4, 4);
            this.ClusterDisplaySettingsControl.Margin = new System.Windows.Forms.Padding(4);
            this.ClusterDisplaySettingsControl.Name = "ClusterDisplaySettingsControl";
            this.ClusterDisplaySettingsControl.Size = new System.Drawing.Size(261, 262);
            this.ClusterDisplaySettingsControl.TabIndex = 5;
            this.ClusterDisplaySettingsControl.Title = "";

            //
            // TabPageClusterHighlight
            //
            this.TabPageClusterHighlight.BackColor = System.Drawing.SystemColors.Control;
            this.TabPageClusterHighlight.Controls.Add(this.ClusterHighlightDisplaySettingsControl);
            this.TabPageClusterHighlight.Location = new System.Drawing.Point(4, 41);
            this.TabPageClusterHighlight.Margin = new System.Windows.Forms.Padding(4);
            this.TabPageClusterHighlight.Name = "TabPageClusterHighlight";
            this.TabPageClusterHighlight.Padding = new System.Windows.Forms.Padding(4);
            this.TabPageClusterHighlight.Size = new System.Drawing.Size(243, 244);
            this.TabPageClusterHighlight.TabIndex = 1;
            this.TabPageClusterHighlight.Text = "Highlight";

            //
            // ClusterHighlightDisplaySettingsControl
            //
            this.ClusterHighlightDisplaySettingsControl.DisplaySettings = clusterHighlightsDisplaySettings;
            this.ClusterHighlightDisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClusterHighlightDisplaySettingsControl.Location = new System.Drawing.Point(4, 4);
            this.ClusterHighlightDisplaySettingsControl.Margin = new System.Windows.Forms.Padding(4);
            this.ClusterHighlightDisplaySettingsControl.Name = "ClusterHighlightDisplaySettingsControl";
            this.ClusterHighlightDisplaySettingsControl.Size = new System.Drawing.Size(261, 262);
            this.ClusterHighlightDisplaySettingsControl.TabIndex = 12;
            this.ClusterHighlightDisplaySettingsControl.Title = "";

            // 
            // LabelZIndex
            // 
            this.LabelZIndex.AutoSize = true;
            this.LabelZIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelZIndex.Location = new System.Drawing.Point(23, 283);
            this.LabelZIndex.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.LabelZIndex.Name = "LabelZIndex";
            this.LabelZIndex.Size = new System.Drawing.Size(246, 10);
            this.LabelZIndex.TabIndex = 25;
            this.LabelZIndex.Text = "ZIndex";
            this.LabelZIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // CheckBoxDraggable
            //
            this.CheckBoxDraggable.AutoSize = true;
            this.TableLayoutPanelProperties.SetColumnSpan(this.CheckBoxDraggable, 2);
            this.CheckBoxDraggable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckBoxDraggable.Location = new System.Drawing.Point(247, 284);
            this.CheckBoxDraggable.Margin = new System.Windows.Forms.Padding(4);
            this.CheckBoxDraggable.Name = "CheckBoxDraggable";
            this.CheckBoxDraggable.Size = new System.Drawing.Size(249, 38);
            this.CheckBoxDraggable.TabIndex = 42;
            this.CheckBoxDraggable.Text = "&&&";
            this.CheckBoxDraggable.UseVisualStyleBackColor = true;

            //
            // LabelDraggable
            //
            this.LabelDraggable.AutoSize = true;
            this.LabelDraggable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelDraggable.Location = new System.Drawing.Point(23, 284);
            this.LabelDraggable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.LabelDraggable.Name = "LabelDraggable";
            this.LabelDraggable.Size = new System.Drawing.Size(246, 38);
            this.LabelDraggable.TabIndex = 41;
            this.LabelDraggable.Text = "Draggable";
            this.LabelDraggable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // CheckBoxVisible
            //
            this.CheckBoxVisible.AutoSize = true;
            this.TableLayoutPanelProperties.SetColumnSpan(this.CheckBoxVisible, 2);
            this.CheckBoxVisible.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckBoxVisible.Location = new System.Drawing.Point(247, 286);
            this.CheckBoxVisible.Margin = new System.Windows.Forms.Padding(4);
            this.CheckBoxVisible.Name = "CheckBoxVisible";
            this.CheckBoxVisible.Size = new System.Drawing.Size(249, 38);
            this.CheckBoxVisible.TabIndex = 40;
            this.CheckBoxVisible.Text = "&&&";
            this.CheckBoxVisible.UseVisualStyleBackColor = true;

            //
            // LabelVisible
            //
            this.LabelVisible.AutoSize = true;
            this.LabelVisible.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelVisible.Location = new System.Drawing.Point(23, 286);
            this.LabelVisible.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.LabelVisible.Name = "LabelVisible";
            this.LabelVisible.Size = new System.Drawing.Size(246, 38);
            this.LabelVisible.TabIndex = 39;
            this.LabelVisible.Text = "Visible";
            this.LabelVisible.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // LabelShowDescription
            //
            this.LabelShowDescription.AutoSize = true;
            this.LabelShowDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelShowDescription.Location = new System.Drawing.Point(23, 287);
            this.LabelShowDescription.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.LabelShowDescription.Name = "LabelShowDescription";
            this.LabelShowDescription.Size = new System.Drawing.Size(246, 38);
            this.LabelShowDescription.TabIndex = 34;
            this.LabelShowDescription.Text = "Show description";
            this.LabelShowDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // CheckBoxShowDescription
            //
            this.CheckBoxShowDescription.AutoSize = true;
            this.TableLayoutPanelProperties.SetColumnSpan(this.CheckBoxShowDescription, 2);
            this.CheckBoxShowDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckBoxShowDescription.Location = new System.Drawing.Point(247, 287);
            this.CheckBoxShowDescription.Margin = new System.Windows.Forms.Padding(4);
            this.CheckBoxShowDescription.Name = "CheckBoxShowDescription";
            this.CheckBoxShowDescription.Size = new System.Drawing.Size(249, 38);
            this.CheckBoxShowDescription.TabIndex = 16;
            this.CheckBoxShowDescription.Text = "&&&";
            this.CheckBoxShowDescription.UseVisualStyleBackColor = true;

            //
            // LabelInspectable
            //
            this.LabelInspectable.AutoSize = true;
            this.LabelInspectable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelInspectable.Location = new System.Drawing.Point(23, 288);
            this.LabelInspectable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.LabelInspectable.Name = "LabelInspectable";
            this.LabelInspectable.Size = new System.Drawing.Size(246, 38);
            this.LabelInspectable.TabIndex = 35;
            this.LabelInspectable.Text = "Inspectable";
            this.LabelInspectable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // CheckBoxInspectable
            //
            this.CheckBoxInspectable.AutoSize = true;
            this.TableLayoutPanelProperties.SetColumnSpan(this.CheckBoxInspectable, 2);
            this.CheckBoxInspectable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckBoxInspectable.Location = new System.Drawing.Point(247, 288);
            this.CheckBoxInspectable.Margin = new System.Windows.Forms.Padding(4);
            this.CheckBoxInspectable.Name = "CheckBoxInspectable";
            this.CheckBoxInspectable.Size = new System.Drawing.Size(249, 38);
            this.CheckBoxInspectable.TabIndex = 7;
            this.CheckBoxInspectable.Text = "&&&";
            this.CheckBoxInspectable.UseVisualStyleBackColor = true;

            //
            // LabelClickable
            //
            this.LabelClickable.AutoSize = true;
            this.LabelClickable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelClickable.Location = new System.Drawing.Point(23, 289);
            this.LabelClickable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.LabelClickable.Name = "LabelClickable";
            this.LabelClickable.Size = new System.Drawing.Size(246, 38);
            this.LabelClickable.TabIndex = 36;
            this.LabelClickable.Text = "Clickable";
            this.LabelClickable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // CheckBoxClickable
            //
            this.CheckBoxClickable.AutoSize = true;
            this.TableLayoutPanelProperties.SetColumnSpan(this.CheckBoxClickable, 2);
            this.CheckBoxClickable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckBoxClickable.Location = new System.Drawing.Point(247, 289);
            this.CheckBoxClickable.Margin = new System.Windows.Forms.Padding(4);
            this.CheckBoxClickable.Name = "CheckBoxClickable";
            this.CheckBoxClickable.Size = new System.Drawing.Size(249, 38);
            this.CheckBoxClickable.TabIndex = 37;
            this.CheckBoxClickable.Text = "&&&";
            this.CheckBoxClickable.UseVisualStyleBackColor = true;

            //
            // LabelDoubleClickable
            //
            this.LabelDoubleClickable.AutoSize = true;
            this.LabelDoubleClickable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelDoubleClickable.Location = new System.Drawing.Point(23, 290);
            this.LabelDoubleClickable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.LabelDoubleClickable.Name = "LabelDoubleClickable";
            this.LabelDoubleClickable.Size = new System.Drawing.Size(246, 38);
            this.LabelDoubleClickable.TabIndex = 38;
            this.LabelDoubleClickable.Text = "Double clickable";
            this.LabelDoubleClickable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // CheckBoxDoubleClickable
            //
            this.CheckBoxDoubleClickable.AutoSize = true;
            this.TableLayoutPanelProperties.SetColumnSpan(this.CheckBoxDoubleClickable, 2);
            this.CheckBoxDoubleClickable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckBoxDoubleClickable.Location = new System.Drawing.Point(247, 290);
            this.CheckBoxDoubleClickable.Margin = new System.Windows.Forms.Padding(4);
            this.CheckBoxDoubleClickable.Name = "CheckBoxDoubleClickable";
            this.CheckBoxDoubleClickable.Size = new System.Drawing.Size(249, 38);
            this.CheckBoxDoubleClickable.TabIndex = 10;
            this.CheckBoxDoubleClickable.Text = "&&&";
            this.CheckBoxDoubleClickable.UseVisualStyleBackColor = true;

            // 
            // ButtonSave
            // 
            this.ButtonSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonSave.Image = global::Calvobex.GoogleMap.Properties.Resources.RightArrowIcon;
            this.ButtonSave.Location = new System.Drawing.Point(255, 328);
            this.ButtonSave.Margin = new System.Windows.Forms.Padding(4);
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ButtonSave.Size = new System.Drawing.Size(134, 47);
            this.ButtonSave.TabIndex = 45;
            this.ButtonSave.Text = "&&&";
            this.ButtonSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonSave.UseVisualStyleBackColor = true;
            
            //
            // ErrorLabel
            //
            this.ErrorLabel.AutoSize = true;
            this.TableLayoutPanelProperties.SetColumnSpan(this.ErrorLabel, 3);
            this.ErrorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ErrorLabel.ForeColor = System.Drawing.Color.Red;
            this.ErrorLabel.Location = new System.Drawing.Point(23, 292);
            this.ErrorLabel.Margin = new System.Windows.Forms.Padding(23, 4, 28, 4);
            this.ErrorLabel.Name = "ErrorLabel";
            this.ErrorLabel.Size = new System.Drawing.Size(257, 35);
            this.ErrorLabel.TabIndex = 44;
            this.ErrorLabel.Text = "&&&";
            this.ErrorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // TextPinDisplaySettingsTabContainer
            //
            this.TableLayoutPanelProperties.SetColumnSpan(this.TextPinDisplaySettingsTabContainer, 3);
            this.TextPinDisplaySettingsTabContainer.Controls.Add(this.TabPageDisplaySetting);
            this.TextPinDisplaySettingsTabContainer.Controls.Add(this.TabPageHighlight);
            this.TextPinDisplaySettingsTabContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TextPinDisplaySettingsTabContainer.Location = new System.Drawing.Point(4, 243);
            this.TextPinDisplaySettingsTabContainer.Margin = new System.Windows.Forms.Padding(4);
            this.TextPinDisplaySettingsTabContainer.Name = "TextPinDisplaySettingsTabContainer";
            this.TextPinDisplaySettingsTabContainer.SelectedIndex = 0;
            this.TextPinDisplaySettingsTabContainer.Size = new System.Drawing.Size(241, 211);
            this.TextPinDisplaySettingsTabContainer.TabIndex = 28;

            //
            // TabPageDisplaySetting
            //
            this.TabPageDisplaySetting.BackColor = System.Drawing.SystemColors.Control;
            this.TabPageDisplaySetting.Controls.Add(this.DisplaySettingsControl);
            this.TabPageDisplaySetting.Location = new System.Drawing.Point(4, 41);
            this.TabPageDisplaySetting.Margin = new System.Windows.Forms.Padding(4);
            this.TabPageDisplaySetting.Name = "TabPageDisplaySetting";
            this.TabPageDisplaySetting.Padding = new System.Windows.Forms.Padding(4);
            this.TabPageDisplaySetting.Size = new System.Drawing.Size(243, 212);
            this.TabPageDisplaySetting.TabIndex = 0;
            this.TabPageDisplaySetting.Text = "Display";
            
            displaySettings.FontBold = true;
            displaySettings.FontSize = 16;
            displaySettings.RotationDegree = 0;
            displaySettings.ScaleFactor = 0.8F;

            //
            // DisplaySettingsControl
            //
            this.DisplaySettingsControl.DisplaySettings = displaySettings;
            this.DisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DisplaySettingsControl.Location = new System.Drawing.Point(4, 4);
            this.DisplaySettingsControl.Margin = new System.Windows.Forms.Padding(4);
            this.DisplaySettingsControl.Name = "DisplaySettingsControl";
            this.DisplaySettingsControl.Size = new System.Drawing.Size(261, 214);
            this.DisplaySettingsControl.TabIndex = 29;
            this.DisplaySettingsControl.Title = "";

            //
            // TabPageHighlight
            //
            this.TabPageHighlight.BackColor = System.Drawing.SystemColors.Control;
            this.TabPageHighlight.Controls.Add(this.HighlightDisplaySettingsControl);
            this.TabPageHighlight.Location = new System.Drawing.Point(4, 41);
            this.TabPageHighlight.Margin = new System.Windows.Forms.Padding(4);
            this.TabPageHighlight.Name = "TabPageHighlight";
            this.TabPageHighlight.Padding = new System.Windows.Forms.Padding(4);
            this.TabPageHighlight.Size = new System.Drawing.Size(243, 212);
            this.TabPageHighlight.TabIndex = 1;
            this.TabPageHighlight.Text = "Highlight";
            
            highlightDisplaySettings.FontBold = true;
            highlightDisplaySettings.FontSize = 16;
            highlightDisplaySettings.RotationDegree = 0;
            highlightDisplaySettings.ScaleFactor = 0.8F;

            //
            // HighlightDisplaySettingsControl
            //
            this.HighlightDisplaySettingsControl.DisplaySettings = highlightDisplaySettings;
            this.HighlightDisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HighlightDisplaySettingsControl.Location = new System.Drawing.Point(4, 4);
            this.HighlightDisplaySettingsControl.Margin = new System.Windows.Forms.Padding(4);
            this.HighlightDisplaySettingsControl.Name = "HighlightDisplaySettingsControl";
            this.HighlightDisplaySettingsControl.Size = new System.Drawing.Size(261, 214);
            this.HighlightDisplaySettingsControl.TabIndex = 30;
            this.HighlightDisplaySettingsControl.Title = "";

            // 
            // TextBoxZIndex
            // 
            this.TableLayoutPanelProperties.SetColumnSpan(this.TextBoxZIndex, 2);
            this.TextBoxZIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TextBoxZIndex.Location = new System.Drawing.Point(247, 283);
            this.TextBoxZIndex.Margin = new System.Windows.Forms.Padding(4);
            this.TextBoxZIndex.Name = "TextBoxZIndex";
            this.TextBoxZIndex.Size = new System.Drawing.Size(249, 10);
            this.TextBoxZIndex.TabIndex = 43;
            this.TextBoxZIndex.Text = "&&&";

            //
            // ButtonReset
            //
            this.ButtonReset.Image = global::Calvobex.GoogleMap.Properties.Resources.ResourceBitmapF;
            this.ButtonReset.Location = new System.Drawing.Point(258, 328);
            this.ButtonReset.Margin = new System.Windows.Forms.Padding(4);
            this.ButtonReset.Name = "ButtonReset";
            this.ButtonReset.Size = new System.Drawing.Size(133, 47);
            this.ButtonReset.TabIndex = 46;
            this.ButtonReset.Text = "&&&";
            this.ButtonReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonReset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonReset.UseVisualStyleBackColor = true;

            //
            // LabelClusterInspectable
            //
            this.LabelClusterInspectable.AutoSize = true;
            this.LabelClusterInspectable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelClusterInspectable.Location = new System.Drawing.Point(23, 293);
            this.LabelClusterInspectable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.LabelClusterInspectable.Name = "LabelClusterInspectable";
            this.LabelClusterInspectable.Size = new System.Drawing.Size(246, 38);
            this.LabelClusterInspectable.TabIndex = 23;
            this.LabelClusterInspectable.Text = "Cluster inspectable";
            this.LabelClusterInspectable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // LabelClusterClickable
            //
            this.LabelClusterClickable.AutoSize = true;
            this.LabelClusterClickable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelClusterClickable.Location = new System.Drawing.Point(23, 294);
            this.LabelClusterClickable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.LabelClusterClickable.Name = "LabelClusterClickable";
            this.LabelClusterClickable.Size = new System.Drawing.Size(246, 38);
            this.LabelClusterClickable.TabIndex = 32;
            this.LabelClusterClickable.Text = "Cluster clickable";
            this.LabelClusterClickable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // CheckBoxClusterInspectable
            //
            this.CheckBoxClusterInspectable.AutoSize = true;
            this.TableLayoutPanelProperties.SetColumnSpan(this.CheckBoxClusterInspectable, 2);
            this.CheckBoxClusterInspectable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckBoxClusterInspectable.Location = new System.Drawing.Point(247, 293);
            this.CheckBoxClusterInspectable.Margin = new System.Windows.Forms.Padding(4);
            this.CheckBoxClusterInspectable.Name = "CheckBoxClusterInspectable";
            this.CheckBoxClusterInspectable.Size = new System.Drawing.Size(249, 38);
            this.CheckBoxClusterInspectable.TabIndex = 31;
            this.CheckBoxClusterInspectable.Text = "&&&";
            this.CheckBoxClusterInspectable.UseVisualStyleBackColor = true;

            //
            // CheckBoxClusterClickable
            //
            this.CheckBoxClusterClickable.AutoSize = true;
            this.TableLayoutPanelProperties.SetColumnSpan(this.CheckBoxClusterClickable, 2);
            this.CheckBoxClusterClickable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckBoxClusterClickable.Location = new System.Drawing.Point(247, 294);
            this.CheckBoxClusterClickable.Margin = new System.Windows.Forms.Padding(4);
            this.CheckBoxClusterClickable.Name = "CheckBoxClusterClickable";
            this.CheckBoxClusterClickable.Size = new System.Drawing.Size(249, 38);
            this.CheckBoxClusterClickable.TabIndex = 33;
            this.CheckBoxClusterClickable.Text = "&&&";
            this.CheckBoxClusterClickable.UseVisualStyleBackColor = true;

            //
            // ControlLayerTitle
            //
            this.TableLayoutPanelProperties.SetColumnSpan(this.ControlLayerTitle, 3);
            this.ControlLayerTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlLayerTitle.Location = new System.Drawing.Point(4, 4);
            this.ControlLayerTitle.Margin = new System.Windows.Forms.Padding(4);
            this.ControlLayerTitle.Name = "ControlLayerTitle";
            this.ControlLayerTitle.Size = new System.Drawing.Size(241, 50);
            this.ControlLayerTitle.TabIndex = 3;
            this.ControlLayerTitle.Title = "Layer title";

            //
            // ControlTextPinContent
            //
            this.TableLayoutPanelProperties.SetColumnSpan(this.ControlTextPinContent, 3);
            this.ControlTextPinContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlTextPinContent.Location = new System.Drawing.Point(4, 263);
            this.ControlTextPinContent.Margin = new System.Windows.Forms.Padding(4);
            this.ControlTextPinContent.Name = "ControlTextPinContent";
            this.ControlTextPinContent.Size = new System.Drawing.Size(241, 50);
            this.ControlTextPinContent.TabIndex = 15;
            this.ControlTextPinContent.Title = "&&&";

            //
            // ClusterableTextPinLayerPropertiesControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanelSurround);
            this.Name = "ClusterableTextPinLayerPropertiesControl";
            this.Size = new System.Drawing.Size(238, 326);

            this.PanelSurround.ResumeLayout(false);
            this.TableLayoutPanelProperties.ResumeLayout(false);
            this.TableLayoutPanelProperties.PerformLayout();
            this.TabContainerCluster.ResumeLayout(false);
            this.TabPageCluster.ResumeLayout(false);
            this.TabPageClusterHighlight.ResumeLayout(false);
            this.TextPinDisplaySettingsTabContainer.ResumeLayout(false);
            this.TabPageDisplaySetting.ResumeLayout(false);
            this.TabPageHighlight.ResumeLayout(false);
            this.ResumeLayout(false);
            return;
        }
        #endregion
    }
}
