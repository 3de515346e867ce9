/*
 * Edits a char pin layer's display, highlight and interaction settings through a WinForms user
 * control. The constructor wires each editor's change event to layerChangedHandler, which sets the
 * OK button's text to ApplyText unless updatingControls is set. UpdateUiControls copies the
 * layer's values into the editors under that flag, and Reset calls it to discard edits.
 * ButtonOk_Click validates the z index, pushes each editor value onto the layer and then raises
 * LayerPropertiesChanged. While charPinLayer is null, both paths only clear labelError and return.
 */
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;
using System;
using System.Windows.Forms;


namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    /// <summary>
    /// Creates a UI for the char pin map layer's properties.
    /// </summary>
    public sealed partial class CharPinLayerPropertiesControl : UserControl
    {
        #region Public
        #region Events

        /// <summary>
        /// Raised only after ButtonOk_Click has assigned every value to the layer without an
        /// exception; a failure partway leaves the earlier assignments in place and skips this
        /// event.
        /// </summary>
        public event EventHandler LayerPropertiesChanged;

        #endregion

        #region Methods
        #region Constructor

        public CharPinLayerPropertiesControl()
        {
            InitializeComponent();
            updatingControls = false;
            // All editors share one handler, so any change, including text typed into the z index
            // box, sets the button text to ApplyText.
            charPinDisplaySettingsControl.DisplaySettingsChanged += layerChangedHandler;
            charPinDisplaySettingsControlHighlight.DisplaySettingsChanged += layerChangedHandler;
            checkBoxShowDescription.CheckedChanged += layerChangedHandler;
            checkBoxInspectable.CheckedChanged += layerChangedHandler;
            checkBoxClickable.CheckedChanged += layerChangedHandler;
            checkBoxDoubleClickable.CheckedChanged += layerChangedHandler;
            checkBoxVisible.CheckedChanged += layerChangedHandler;
            checkBoxDraggable.CheckedChanged += layerChangedHandler;
            textBoxZIndex.TextChanged += layerChangedHandler;
            buttonOk.Click += ButtonOk_Click;
            buttonReset.Click += ButtonReset_Click;
        }
        #endregion
        #endregion

        #endregion

        #region Private
        #region Methods
        #region Event Handling

        void layerChangedHandler(object sender = null, System.EventArgs e = null)
        {
            // UpdateUiControls sets this flag while it writes layer values into the editors, so
            // loading them is not treated as a user edit.
            if (updatingControls)
            {
                return;
            }

            buttonOk.Text = ApplyText;
        }

        void UpdateUiControls()
        {
            labelError.Text = "";

            if (charPinLayer == null)
            {
                labelError.Text = "";
                return;
            }

            // Without the flag, each assignment below would fire its change event and overwrite
            // the "OK" text with ApplyText.
            updatingControls = true;

            buttonOk.Text = "OK";
            charPinDisplaySettingsControl.DisplaySettings = charPinLayer.DisplaySettings;
            charPinDisplaySettingsControlHighlight.DisplaySettings = charPinLayer.HighlightDisplaySettings;
            checkBoxShowDescription.Checked = charPinLayer.ShowDescription;
            checkBoxInspectable.Checked = charPinLayer.Inspectable;
            checkBoxClickable.Checked = charPinLayer.Clickable;
            checkBoxDoubleClickable.Checked = charPinLayer.DoubleClickable;
            checkBoxVisible.Checked = charPinLayer.Visible;
            checkBoxDraggable.Checked = charPinLayer.Draggable;
            textBoxZIndex.Text = charPinLayer.ZIndex.ToString();

            updatingControls = false;
        }

        /// <summary>
        /// Discards unapplied edits by reloading every editor from the layer.
        /// </summary>
        void ButtonReset_Click(object sender, System.EventArgs e)
        {
            UpdateUiControls();
        }

        void ButtonOk_Click(object sender, System.EventArgs e)
        {
            labelError.Text = "";

            if (charPinLayer == null)
            {
                labelError.Text = "";
                return;
            }

            int zIndex;

            // Text of only spaces is not empty here; it falls through to TryParse, which rejects
            // it.
            if (string.IsNullOrEmpty(textBoxZIndex.Text))
            {
                labelError.Text = "No z index";
                return;
            }

            // For example "2.5" or "abc" fail to parse, and "-3" parses but is rejected below; in
            // each case the box is cleared, and its TextChanged event sets the button text to
            // ApplyText.
            if (!int.TryParse(textBoxZIndex.Text, out zIndex))
            {
                labelError.Text = "Not a whole number";
                textBoxZIndex.Text = string.Empty;
                return;
            }

            if (zIndex < 0)
            {
                labelError.Text = "Not a whole number";
                textBoxZIndex.Text = string.Empty;
                return;
            }

            try
            {
                buttonOk.Text = ApplyText;
                // The order matters: the sub-controls save their UI state before their
                // DisplaySettings are read and assigned to the layer below.
                charPinDisplaySettingsControl.SaveDisplaySettingsFromUi();
                charPinDisplaySettingsControlHighlight.SaveDisplaySettingsFromUi();
                charPinLayer.DisplaySettings = charPinDisplaySettingsControl.DisplaySettings;
                charPinLayer.HighlightDisplaySettings = charPinDisplaySettingsControlHighlight.DisplaySettings;
                charPinLayer.ShowDescription = checkBoxShowDescription.Checked;
                charPinLayer.Inspectable = checkBoxInspectable.Checked;
                charPinLayer.Clickable = checkBoxClickable.Checked;
                charPinLayer.DoubleClickable = checkBoxDoubleClickable.Checked;
                charPinLayer.Visible = checkBoxVisible.Checked;
                charPinLayer.Draggable = checkBoxDraggable.Checked;
                charPinLayer.ZIndex = zIndex;
                LayerPropertiesChanged?.Invoke(this, new System.EventArgs());
            }
            catch (Exception ex0)
            {
                // Shows the message of any exception from the saves or the layer setters; the
                // layer keeps whatever was assigned before the throw.
                labelError.Text = ex0.Message;
            }
        }

        #endregion
        #endregion

        #region Fields
        #region Constants

        const string ApplyText = "Apply";

        #endregion

        #region Layer

        CharPinLayer charPinLayer;

        #endregion

        #region Flags

        /// <summary>
        /// True only while UpdateUiControls runs; the constructor clears it after
        /// InitializeComponent.
        /// </summary>
        bool updatingControls;
        #endregion
        #endregion
        #endregion
    }
}
