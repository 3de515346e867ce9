/*
 * Edits an icon pin layer through a property panel. SetPropertyToUi copies the layer's values into
 * the controls, and SetPropertyFromUi validates them, writes them back and raises
 * LayerPropertiesChanged. Every value-changing control routes to Control_ValueChanged, which
 * relabels the apply button. The Reset button reloads from the layer, and the apply button writes
 * to it. The _isClosed flag is set while the controls are being filled, so those programmatic
 * changes are not handled as user edits.
 */
using System;
using System.Windows.Forms;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.DisplaySettings.GUI;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    public partial class IconPinLayerPropertiesControl : UserControl
    {
        /// <summary>
        /// The layer being edited. When it is null, both loading and applying only clear the status
        /// label and return.
        /// </summary>
        IconPinLayer _iconPinLayer;
        /// <summary>
        /// True only while SetPropertyToUi fills the controls. Control_ValueChanged ignores change
        /// events raised during that window.
        /// </summary>
        bool _isClosed;

        public IconPinLayerPropertiesControl()
        {
            // Handlers are attached after InitializeComponent, so the designer's initial Checked
            // and Text assignments do not reach Control_ValueChanged.
            this.InitializeComponent();

            this.checkBoxVisible.CheckedChanged += Control_ValueChanged;
            this.buttonClearStatus.Click += ButtonClearStatus_Click;

            this.uiDisplaySettingsControl.DisplaySettingsChanged += Control_ValueChanged;
            this.uiHighLightDisplaySettingsControl.DisplaySettingsChanged += Control_ValueChanged;

            this.checkBoxClickable.CheckedChanged += Control_ValueChanged;
            this.checkBoxInspectable.CheckedChanged += Control_ValueChanged;
            this.checkBoxDoubleClickable.CheckedChanged += Control_ValueChanged;
            this.checkBoxShowDescription.CheckedChanged += Control_ValueChanged;
            this.checkBoxDraggable.CheckedChanged += Control_ValueChanged;
            this.textBoxZIndex.TextChanged += Control_ValueChanged;
            this.buttonSaveLayerImage.Click += ButtonSaveLayerImage_Click;
        }

        /// <summary>
        /// Shared handler for all edit controls and both display settings controls. It marks
        /// pending edits by setting the apply button text.
        /// </summary>
        private void Control_ValueChanged(object sender, EventArgs e)
        {
            if (_isClosed)
            {
                return;
            }

            this.buttonSaveLayerImage.Text = "Apply";
        }

        private void ButtonClearStatus_Click(object sender, EventArgs e)
        {
            this.SetPropertyToUi();
        }

        public event EventHandler LayerPropertiesChanged;

        private const string ApplyText = "Apply";

        private void SetPropertyToUi()
        {
            labelStatus.Text = "";

            if (_iconPinLayer == null)
            {
                labelStatus.Text = "";
                return;
            }

            // Each assignment below raises its control's change event. The flag keeps those events
            // from marking the panel as edited.
            _isClosed = true;

            checkBoxVisible.Checked = _iconPinLayer.Visible;
            uiDisplaySettingsControl.DisplaySettings = _iconPinLayer.DisplaySettings;
            uiHighLightDisplaySettingsControl.DisplaySettings = _iconPinLayer.HighlightDisplaySettings;

            checkBoxClickable.Checked = _iconPinLayer.Clickable;
            checkBoxInspectable.Checked = _iconPinLayer.Inspectable;
            checkBoxDoubleClickable.Checked = _iconPinLayer.DoubleClickable;
            checkBoxShowDescription.Checked = _iconPinLayer.ShowDescription;
            checkBoxDraggable.Checked = _iconPinLayer.Draggable;
            // The layer's integer ZIndex is shown as text. SetPropertyFromUi parses it back, for
            // example "12" back to 12.
            textBoxZIndex.Text = _iconPinLayer.ZIndex.ToString();

            buttonSaveLayerImage.Text = "";

            _isClosed = false;
        }

        private void SetPropertyFromUi()
        {
            this.labelStatus.Text = "";

            if (_iconPinLayer == null)
            {
                this.labelStatus.Text = "";
                return;
            }


            #region Validate

            // A rejected Z-index resets the box to "0" and returns before any layer property is
            // written. This covers an empty box, a non-integer such as "abc", and a negative value
            // such as "-3". Setting the text also raises TextChanged.
            if (string.IsNullOrEmpty(this.textBoxZIndex.Text))
            {
                labelStatus.Text = "";
                textBoxZIndex.Text = "0";                
                return;
            }

            if (int.TryParse(this.textBoxZIndex.Text, out int zIndex) == false)
            {
                labelStatus.Text = "";
                textBoxZIndex.Text = "0";
                return;
            }

            if (zIndex < 0)
            {
                labelStatus.Text = "";
                textBoxZIndex.Text = "0";
                return;
            }

            #endregion Validate


            // The setters run in this order. If one throws, earlier assignments stay on the layer
            // and later ones are skipped. The exception message is then shown in labelStatus and
            // LayerPropertiesChanged is not raised.
            try
            {
                this.buttonSaveLayerImage.Text = ApplyText;

                _iconPinLayer.ShowDescription = this.checkBoxShowDescription.Checked;
                _iconPinLayer.ZIndex = zIndex;


                _iconPinLayer.DisplaySettings = this.uiDisplaySettingsControl.DisplaySettings;
                _iconPinLayer.Visible = this.checkBoxVisible.Checked;
                _iconPinLayer.HighlightDisplaySettings = this.uiHighLightDisplaySettingsControl.DisplaySettings;
                _iconPinLayer.Draggable = this.checkBoxDraggable.Checked;
                this.uiDisplaySettingsControl.SaveDisplaySettingsFromUi();
                _iconPinLayer.Inspectable = this.checkBoxInspectable.Checked;
                _iconPinLayer.Clickable = this.checkBoxClickable.Checked;
                _iconPinLayer.DoubleClickable = this.checkBoxDoubleClickable.Checked;
                this.uiHighLightDisplaySettingsControl.SaveDisplaySettingsFromUi();

                // Reached only after every assignment above succeeded.
                this.LayerPropertiesChanged?.Invoke(this,new EventArgs());
            }
            catch (Exception ex)
            {
                this.labelStatus.Text = ex.Message;
                return;
            }

            return;
        }

        private void ButtonSaveLayerImage_Click(object sender, EventArgs e)
        {
            this.SetPropertyFromUi();
        }
    }
}
