/*
 * Edits a FoamPinLayer through the controls built in InitializeComponent: assigning Layer copies
 * the layer's values into the UI, any user edit clears the apply button caption, and the apply
 * button validates the z-index and writes every value back before raising LayerPropertiesChanged.
 * The isLoading flag, shared by the load path and the change handler, keeps filling the controls
 * from being seen as an edit.
 */
using System;
using System.Windows.Forms;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Properties;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    /// <summary>
    /// フォーム レイヤーの回りを設定するウィンドウを管理するクラスです。
    /// </summary>
    public sealed partial class FoamPinLayerPropertiesControl : UserControl
    {
        /// <summary>
        /// このインスタンスとプロパティを関連づけているインスタンスが保持することになっている <see cref="EventHandler" /> インスタンスを
        /// 設定します。
        /// </summary>
        public event EventHandler LayerPropertiesChanged;
        
        /// <summary>
        /// Caption shown right after a load, while the UI still matches the layer.
        /// </summary>
        private const string ApplyText = "Apply";
        
        private FoamPinLayer layer;

        /// <summary>
        /// True only while LoadFromLayer fills the controls; OnSettingsChanged returns early while
        /// it is set.
        /// </summary>
        private bool isLoading;

        /// <summary>
        /// この <see cref="FoamPinLayerPropertiesControl" /> インスタンスにプロパティ値を関連づけている FoamPinLayer インスタンスを設定します。
        /// </summary>
        public FoamPinLayer Layer
        {
            // Setting a layer reloads the UI at once; a null layer only clears the error label and
            // leaves the controls showing whatever they held before.
            set
            {
                this.layer = value;
                this.LoadFromLayer();
            }
        }

        /// <summary>
        /// このコントロールの見出しを取得します。
        /// </summary>
        public string Title
        {
            get
            {
                return this.groupBox.Text;
            }
        }

        /// <summary>
        /// 指定された FoamPinLayer インスタンスのプロパティを管理する <see cref="FoamPinLayerPropertiesControl"
        /// /> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public FoamPinLayerPropertiesControl()
        {
            this.components = null;
            this.InitializeComponent();
            // Every editable control routes its change event to OnSettingsChanged, so any edit
            // clears the apply caption.
            this.normalDisplaySettingsControl.DisplaySettingsChanged += (a, b) => this.OnSettingsChanged(a, b);
            this.highlightDisplaySettingsControl.DisplaySettingsChanged += (a, b) => this.OnSettingsChanged(a, b);
            this.zIndexTextBox.TextChanged += (a, b) => this.OnSettingsChanged(a, b);
            this.inspectableCheckBox.CheckedChanged += (a, b) => this.OnSettingsChanged(a, b);
            this.showDescriptionCheckBox.CheckedChanged += (a, b) => this.OnSettingsChanged(a, b);
            this.visibleCheckBox.CheckedChanged += (a, b) => this.OnSettingsChanged(a, b);
            this.doubleClickableCheckBox.CheckedChanged += (a, b) => this.OnSettingsChanged(a, b);
            this.draggableCheckBox.CheckedChanged += (a, b) => this.OnSettingsChanged(a, b);
            this.clickableCheckBox.CheckedChanged += (a, b) => this.OnSettingsChanged(a, b);
            this.applyButton.Click += (a, b) => this.ApplySettings(a, b);
            this.zoomButton.Click += (a, b) => this.ZoomButton_Click(a, b);
            this.isLoading = false;
        }
        
        /// <summary>
        /// ダイアログの UI を、関連付けられた <see cref="MarkerLayer" /> インスタンスのプロパティ値を表示するよう設定します。
        /// </summary>
        private void LoadFromLayer()
        {
            this.errorLabel.Text = "";
            // layer が null のときには、適当な値を置く。
            if (this.layer == null) {
                this.errorLabel.Text = "";
                return;
            }
            // Raised before any control is assigned, because each assignment below fires a change
            // event that would otherwise clear the caption set on the next line.
            this.isLoading = true;
            this.applyButton.Text = ApplyText;
            this.normalDisplaySettingsControl.DisplaySettings = layer.DisplaySettings;
            this.highlightDisplaySettingsControl.DisplaySettings = layer.HighlightDisplaySettings;
            this.visibleCheckBox.Checked = layer.Visible;
            this.showDescriptionCheckBox.Checked = layer.ShowDescription;
            this.inspectableCheckBox.Checked = layer.Inspectable;
            this.clickableCheckBox.Checked = layer.Clickable;
            this.doubleClickableCheckBox.Checked = layer.DoubleClickable;
            this.draggableCheckBox.Checked = layer.Draggable;
            this.zIndexTextBox.Text = layer.ZIndex.ToString();
            this.isLoading = false;
        }

        /// <summary>
        /// UI の値が変更されたときに、設定が未反映であることを示します。
        /// </summary>
        private void OnSettingsChanged(object sender, EventArgs e)
        {
            if (this.isLoading)
                return;
            this.applyButton.Text = "";
        }
        
        /// <summary>
        /// ダイアログの UI からから、関連付けられた <see cref="MarkerLayer" /> インスタンスが保持するプロパティ値へ、
        /// プロパティ値を設定します。
        /// </summary>
        private void ApplySettings(object sender, EventArgs e)
        {
            this.errorLabel.Text = "";
            // layer が null のときには、なにもしない。
            if (this.layer == null) {
                this.errorLabel.Text = "";
                return;
            }
            // An empty box is replaced with "0" and nothing is written to the layer, so the user
            // must press apply again; the replacement also fires TextChanged and clears the
            // caption.
            if (string.IsNullOrEmpty(this.zIndexTextBox.Text)) {
                this.zIndexTextBox.Text = "0";
                this.errorLabel.Text = "";
                return;
            }
            int max;
            // TryParse with default styles accepts an optional sign and surrounding spaces, so
            // "abc" fails and " 12" yields 12; a failure shows the error resource and resets the
            // box without touching the layer.
            if (! int.TryParse(this.zIndexTextBox.Text, out max)) {
                this.errorLabel.Text = Resources.errZIndex;
                this.zIndexTextBox.Text = "0";
                return;
            }
            // Negative values such as "-5" parse but are rejected the same way, so only 0 and
            // above reach the layer.
            if (max < 0) {
                this.errorLabel.Text = Resources.errZIndex;
                this.zIndexTextBox.Text = "0";
                return;
            }
            // Properties are written one by one, so if a setter throws, those already assigned
            // stay on the layer, the message appears in the error label, and
            // LayerPropertiesChanged is not raised.
            try {
                applyButton.Text = Resources.ctrlApplying;
                layer.Draggable = this.draggableCheckBox.Checked;
                // Each settings editor saves its UI into its DisplaySettings before that object is
                // read back and assigned to the layer below.
                this.highlightDisplaySettingsControl.SaveDisplaySettingsFromUi();
                layer.ShowDescription = this.showDescriptionCheckBox.Checked;
                layer.DoubleClickable = this.doubleClickableCheckBox.Checked;
                layer.Visible = this.visibleCheckBox.Checked;
                layer.Clickable = this.clickableCheckBox.Checked;
                layer.Inspectable = this.inspectableCheckBox.Checked;
                this.normalDisplaySettingsControl.SaveDisplaySettingsFromUi();
                layer.DisplaySettings = this.normalDisplaySettingsControl.DisplaySettings;
                layer.ZIndex = max;
                layer.HighlightDisplaySettings = this.highlightDisplaySettingsControl.DisplaySettings;
                // The handler is copied to a local before the null check, so a subscriber removed
                // in between cannot cause a null call.
                var eventHandler = this.LayerPropertiesChanged;
                if (! (eventHandler == null))
                    eventHandler(this, new EventArgs());
            } catch (Exception ex) {
                this.errorLabel.Text = ex.Message;
            }
        }

        /// <summary>
        /// 「リセット」ボタンがクリックされたときの処理を実装します。
        /// </summary>
        private void ZoomButton_Click(object sender, EventArgs e)
        {
            // Reloads from the layer, discarding unapplied edits and restoring the apply caption.
            this.LoadFromLayer();
        }
    }
}
