/*
 * Hosts rectangle display settings and keeps one RectangleDisplaySettings instance for the
 * control's lifetime. Edits in the two color pickers or three text boxes raise
 * DisplaySettingsChanged, but the stored settings stay as they are. Values reach the settings only
 * when SaveDisplaySettingsFromUi validates every text box and then writes all five properties
 * together. Assigning DisplaySettings passes the value to CopyFrom on the existing instance rather
 * than replacing the field, so the getter always returns the same object.
 */
using Calvobex.GoogleMap.GUI.Events;
using System;
using System.Windows.Forms;

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
    /// <summary>
    /// The Dispaly settings control for a Rectangle.
    /// </summary>
    public partial class RectangleDisplaySettingsControl : UserControl
    {
        /// <summary>
        /// Gets an event handler that is raised when the Dispaly settings changed.
        /// </summary>
        public event EventHandler DisplaySettingsChanged;

        /// <summary>
        /// Gets a title of this Dispaly settings control.
        /// </summary>
        public string Title
        {
            get => this.GroupBoxMain.Text;
            set => this.GroupBoxMain.Text = value;
        }
        
        private readonly RectangleDisplaySettings _displaySettings;
        /// <summary>
        /// When false, both change handlers return without raising DisplaySettingsChanged; the
        /// constructor sets it true and nothing shown sets it false.
        /// </summary>
        private bool _raiseEvent;

        /// <summary>
        /// Initializes a new instance of the <see cref="RectangleDisplaySettingsControl"/> class.
        /// </summary>
        public RectangleDisplaySettingsControl()
        {
            this._displaySettings = new RectangleDisplaySettings();
            this.InitializeComponent();
            this._raiseEvent = true;
            // This overrides the designer's true value for both pickers, so it must run after
            // InitializeComponent or the designer would set it back.
            this.ColorPicker_ColorStroke.AlphaBindingEnable = false;
            this.ColorPicker_ColorFill.AlphaBindingEnable = false;
            this.ColorPicker_ColorStroke.ColorChanged += ColorPicker_ColorChanged;
            this.ColorPicker_ColorFill.ColorChanged += ColorPicker_ColorChanged;
            this.TextBox_StrokeOpacity.TextChanged += TextBox_TextChanged;
            this.TextBox_StrokeWeight.TextChanged += TextBox_TextChanged;
            this.TextBox_FillOpacity.TextChanged += TextBox_TextChanged;
        }

        private void ColorPicker_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            if (this._raiseEvent == false)
                return;

            // Copying the delegate to a local before the null check means a handler removed
            // between the check and the call cannot cause a null invocation.
            var eventHandler = this.DisplaySettingsChanged;
            if (eventHandler == null)
                return;

            eventHandler(this, new EventArgs());
        }

        /// <summary>
        /// Shared by all three text boxes. It fires on every keystroke, and also when
        /// SaveDisplaySettingsFromUi clears a box that fails validation.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (this._raiseEvent == false)
                return;

            var eventHandler = this.DisplaySettingsChanged;
            if (eventHandler == null)
                return;

            eventHandler(this, new EventArgs());
        }

        /// <summary>
        /// Save the display settings from the UI.
        /// </summary>
        public void SaveDisplaySettingsFromUi()
        {
            // StrokeOpacity
            if (String.IsNullOrEmpty(this.TextBox_StrokeOpacity.Text))
            {
                // Validation stops at the first bad field. An empty box is reported without
                // clearing it, while unparsable or out-of-range text is cleared before throwing.
                // No settings property is assigned unless all three checks pass, so a failed save
                // leaves _displaySettings unchanged.
                throw new Exception("The stroke opacity is empty.");
            }

            double strokeOpacity;
            // double.TryParse with no culture argument uses the current culture, so the accepted
            // decimal separator depends on the machine's settings.
            if (double.TryParse(this.TextBox_StrokeOpacity.Text, out strokeOpacity) == false)
            {
                this.TextBox_StrokeOpacity.Text = "";
                throw new Exception("The stroke opacity is invalid.");
            }

            // The range is 0.0 to 1.0 inclusive; for example 1.0 passes, while 1.01 is cleared and
            // rejected.
            if (strokeOpacity < 0.0 || strokeOpacity > 1.0)
            {
                this.TextBox_StrokeOpacity.Text = "";
                throw new Exception("The stroke opacity is invalid.");
            }

            // StrokeWeight
            if (String.IsNullOrEmpty(this.TextBox_StrokeWeight.Text))
            {
                throw new Exception("The stroke weight is empty.");
            }

            int strokeWeight;
            if (Int32.TryParse(this.TextBox_StrokeWeight.Text, out strokeWeight) == false)
            {
                this.TextBox_StrokeWeight.Text = "";
                throw new Exception("The stroke weight is invalid.");
            }

            // Accepts whole numbers 1 through 10; "0" or "11" clears the box, and "2.5" already
            // fails Int32.TryParse above.
            if (strokeWeight < 1 || strokeWeight > 10)
            {
                this.TextBox_StrokeWeight.Text = "";
                throw new Exception("The stroke weight is invalid.");
            }

            // FillOpacity
            if (String.IsNullOrEmpty(this.TextBox_FillOpacity.Text))
            {
                throw new Exception("The fill opacity is empty.");
            }

            double fillOpacity;
            if (double.TryParse(this.TextBox_FillOpacity.Text, out fillOpacity) == false)
            {
                this.TextBox_FillOpacity.Text = "";
                throw new Exception("The fill opacity is invalid.");
            }

            if (fillOpacity < 0.0 || fillOpacity > 1.0)
            {
                this.TextBox_FillOpacity.Text = "";
                throw new Exception("The fill opacity is invalid.");
            }

            // Colors need no validation and are converted from the pickers only after all text
            // checks pass.
            this._displaySettings.StrokeColor = CalvobexColor.ConvertFrom(this.ColorPicker_ColorStroke.Color);
            this._displaySettings.StrokeOpacity = strokeOpacity;
            this._displaySettings.StrokeWeight = strokeWeight;
            this._displaySettings.FillColor = CalvobexColor.ConvertFrom(this.ColorPicker_ColorFill.Color);
            this._displaySettings.FillOpacity = fillOpacity;
        }

        public RectangleDisplaySettings DisplaySettings
        {
            // Returns the live instance, so a caller holding it also sees the values of any later
            // save.
            get => this._displaySettings;
            set => this._displaySettings.CopyFrom(value);
        }
    }
}
