/*
 * Edits one string setting. The constructor prefills the box from the first stored configuration
 * named "googleApiKey", or leaves it empty when there is none. OK writes the trimmed text back
 * under that name, an empty text included, and closes; closing any other way saves nothing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// The user's own Google Maps API key, kept as the "googleApiKey" configuration.
    /// </summary>
    public class setApiKey : Form
    {
        private TextBox textBoxKey;
        private Button buttonOk;

        public setApiKey(Main Main)
        {
            Label label1 = new Label { Left = 12, Top = 12, AutoSize = true, Text = "Google Maps API key:" };
            textBoxKey = new TextBox { Left = 12, Top = 34, Width = 300 };
            DatabaseDefaultConfiguration stored = DatabaseExtraction.getAllConfigurations().FirstOrDefault(x => x.configName == "googleApiKey");
            if (stored != null)
                textBoxKey.Text = stored.stringValue;
            buttonOk = new Button { Left = 252, Top = 62, Width = 60, Text = "OK" };
            // Trimming drops spaces copied in around the key; the numeric argument is always 0.
            buttonOk.Click += (s, e) => { DatabaseUpdate.updateConfiguration("googleApiKey", 0, textBoxKey.Text.Trim()); Close(); };
            Controls.AddRange(new Control[] { label1, textBoxKey, buttonOk });
            AcceptButton = buttonOk;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(324, 96);
            Text = "API key";
        }
    }
}
