/*
 * A small dialog that asks for a name and has printConfiguration save the current print settings
 * under it. Only when that save returns true does it refresh Main's list of print configurations
 * with the name. Once a nonblank name is given, the form closes either way.
 */
using System;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Names the current print settings and saves them (printConfiguration.save), then lists
    /// them in the Main window's print configurations.
    /// </summary>
    public class PrintConfigName : Form
    {
        private Main Main;
        private TextBox textBoxName;
        private Button buttonOk;

        public PrintConfigName(Main Main)
        {
            this.Main = Main;
            Label label1 = new Label { Left = 12, Top = 12, AutoSize = true, Text = "Configuration name:" };
            textBoxName = new TextBox { Left = 12, Top = 34, Width = 180 };
            buttonOk = new Button { Left = 200, Top = 33, Width = 60, Text = "OK" };
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { label1, textBoxName, buttonOk });
            // Pressing Enter in the text box triggers OK.
            AcceptButton = buttonOk;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(272, 68);
            Text = "Print configuration";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            string name = textBoxName.Text.Trim();
            // A blank or whitespace-only name keeps the window open and saves nothing.
            if (name == "")
                return;
            // A false result from save skips the refresh, but the window still closes.
            if (new Class.SaveFiles.printConfiguration(Main).save(name))
                Main.fillComboboxPrintConfigurations(name);
            Close();
        }
    }
}
