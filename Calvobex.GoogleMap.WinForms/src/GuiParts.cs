using System;
using System.Globalization;

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
    public partial class HeatmapDisplaySettingsControl
    {
        /// <summary>
        /// Shows the display settings' radius, opacity and gradient colours.
        /// </summary>
        private void LoadDisplaySettingsToUi()
        {
            isUpdatingUi = true;
            radiusTextBox.Text = displaySettings.Radius.ToString(CultureInfo.InvariantCulture);
            opacityTextBox.Text = displaySettings.Opacity.ToString(CultureInfo.InvariantCulture);
            colorsListBox.RemoveAllItems();
            foreach (var color in displaySettings.Gradient)
                colorsListBox.AddItem(color);
            isUpdatingUi = false;
        }
    }
}

internal partial class BinarySerializer2
{
    /// <summary>
    /// Reads a four-byte integer written by <see cref="WriteInt32"/>.
    /// </summary>
    internal static Int32 ReadInt32(byte[] source, ref int index)
    {
        byte[] buffer = new byte[4];
        ReadRawBytes(source, ref index, buffer);
        return BitConverter.ToInt32(buffer, 0);
    }
}

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
    public sealed partial class BallPinDisplaySettingsControl
    {
        /// <summary>
        /// Shows the ball pin settings in the controls that <see cref="SaveDisplaySettingsFromUi"/>
        /// reads back.
        /// </summary>
        private void InitializeDisplaySettingsToUi()
        {
            this._comboBoxSize.SelectedIndex = (int)this._ballPinDisplaySettings.Size;
            this._inputControlBorderColor.Color = CalvobexColor.ConvertToDrawingColor(this._ballPinDisplaySettings.BorderColor);
            this._inputControlTextColor.Color = CalvobexColor.ConvertToDrawingColor(this._ballPinDisplaySettings.TextColor);
            this._inputControlFillColor.Color = CalvobexColor.ConvertToDrawingColor(this._ballPinDisplaySettings.FillColor);
            this._inputControlTextFontSize.Text = this._ballPinDisplaySettings.TextFontSize.ToString(CultureInfo.InvariantCulture);
            this._inputControlTextFontFamily.Text = this._ballPinDisplaySettings.TextFontFamily;
            this.InitializeInputFontStyleComboComboBox(this._ballPinDisplaySettings.TextFontStyle);
            this._inputControlTextPositionTop.Checked = this._ballPinDisplaySettings.TextPosition == Markers.MarkerTextPositionOption.Outside;
            this._inputControlTextPositionBottom.Checked = this._ballPinDisplaySettings.TextPosition != Markers.MarkerTextPositionOption.Outside;
        }
    }

    public partial class IconDisplaySettingsControl
    {
        private System.Drawing.FontStyle GetSelectedFontStyle()
        {
            return (System.Drawing.FontStyle)this.fontStyleComboBox.SelectedItem;
        }
    }
}

namespace Calvobex.GoogleMap.GUI
{
    public partial class ColorPicker
    {
        /// <summary>
        /// Lets the user choose a colour; the alpha of the current colour is kept.
        /// </summary>
        private void OnPickButtonClick(object sender, EventArgs e)
        {
            using (var dialog = new System.Windows.Forms.ColorDialog { Color = this.color })
            {
                if (dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    return;

                this.Color = System.Drawing.Color.FromArgb(this.color.A, dialog.Color);
                this.ColorChanged?.Invoke(this, new Events.ColorChangedEventArgs(this.color));
            }
        }
    }
}

/// <summary>
/// The registration form's handlers its designer part subscribes.
/// </summary>
internal partial class RegisterForm
{
    private void RegisterForm_Load(object sender, EventArgs e)
    {
        this.ShowStatus(string.Empty, false);
        this.emailTextBox.Focus();
    }

    /// <summary>
    /// The user already has a licence key: the form closes without registering.
    /// </summary>
    private void KeyButton_Click(object sender, EventArgs e)
    {
        this.DialogResult = System.Windows.Forms.DialogResult.Ignore;
    }

    /// <summary>
    /// Shows the registration's outcome and lets the user try again.
    /// </summary>
    private void ApplyStatus(GridSizeOption status)
    {
        this.Status = status;
        this.progressTimer.TryComplete();
        this.registerButton.Enabled = true;
        this.ShowStatus(status.ToString(), true);
    }
}

internal static class TextValidator
{
    /// <summary>
    /// Whether the text is one e-mail address.
    /// </summary>
    internal static bool IsValidEmail(string text)
    {
        try
        {
            return new System.Net.Mail.MailAddress(text).Address == text;
        }
        catch (FormatException)
        {
            return false;
        }
    }
}

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    public sealed partial class DotPinLayerPropertiesControl
    {
        /// <summary>
        /// Applies the controls to the layer and reports the change; a z-index that is not a
        /// whole number of zero or more is refused.
        /// </summary>
        private void _testIconButton_Click(object sender, EventArgs e)
        {
            _errorLable.Text = "";
            if (_layer is null)
                return;

            if (!int.TryParse(_zIndexTextBox.Text, out int zIndex) || zIndex < 0)
            {
                _errorLable.Text = "The z-index must be a whole number of zero or more.";
                return;
            }

            try
            {
                _normalDisplaySettingsControl.SaveDisplaySettingsFromUi();
                _highlightDisplaySettingsControl.SaveDisplaySettingsFromUi();
                _layer.DisplaySettings = _normalDisplaySettingsControl.DisplaySettings;
                _layer.HighlightDisplaySettings = _highlightDisplaySettingsControl.DisplaySettings;
                _layer.Inspectable = _inspectableCheckBox.Checked;
                _layer.Clickable = _clickableCheckBox.Checked;
                _layer.DoubleClickable = _doubleClickableCheckBox.Checked;
                _layer.Draggable = _draggableCheckBox.Checked;
                _layer.Visible = _visibleCheckBox.Checked;
                _layer.ShowDescription = _descriptionCheckBox.Checked;
                _layer.ZIndex = zIndex;
                LayerPropertiesChanged?.Invoke(this, new EventArgs());
            }
            catch (Exception exception)
            {
                _errorLable.Text = exception.Message;
            }
        }
    }
}
