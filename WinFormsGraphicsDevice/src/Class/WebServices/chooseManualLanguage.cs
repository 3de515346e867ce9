using System.Windows.Forms;
using WinFormsGraphicsDevice.Controles.WebControls;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    /// <summary>
    /// Asks in which language the manual is downloaded and gives the answer back in
    /// WebServices.chooseLanguageResult; closing or cancelling gives language.None, which skips
    /// the download.
    /// </summary>
    public class chooseManualLanguage : Form
    {
        private readonly WebServices WebServices;

        public chooseManualLanguage(WebServices WebServices)
        {
            this.WebServices = WebServices;
            WebServices.chooseLanguageResult = language.None;
            Text = "Manual";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(300, 90);

            Controls.Add(new Label() { Left = 12, Top = 12, Width = 276, Text = "Language of the manual" });
            AddButton("English", 12, language.English);
            AddButton("Finnish", 107, language.Finlandes);
            Button cancel = AddButton("Cancel", 202, language.None);
            CancelButton = cancel;
        }

        private Button AddButton(string text, int left, language choice)
        {
            Button button = new Button() { Left = left, Top = 50, Width = 86, Text = text };
            button.Click += (sender, e) =>
            {
                WebServices.chooseLanguageResult = choice;
                Close();
            };
            Controls.Add(button);
            return button;
        }
    }
}
