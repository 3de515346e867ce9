using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.WebServices;

namespace WinFormsGraphicsDevice.Controles.WebControls
{
    /// <summary>
    /// Asks for the name of a new cloud blast (and its mine, blast, bench and phase labels) and
    /// uploads the open design into the chosen project through WebServices.createBlast. A name
    /// already used in the project is refused. The upload runs in the background after the dialog
    /// closes; WebServices reports its result (resultCreateBlast) and reloads the projects.
    /// </summary>
    public class CreateBlast : Form
    {
        private Main Main;
        private WebProject webProject;
        private List<string> usedBlastsName;

        private TextBox textBoxName;
        private TextBox textBoxMine;
        private TextBox textBoxBlast;
        private TextBox textBoxBank;
        private TextBox textBoxFase;
        private Button buttonOk;
        private Button buttonCancelate;

        public CreateBlast(Main Main, WebProject webProject, List<string> usedBlastsName)
        {
            this.Main = Main;
            this.webProject = webProject;
            this.usedBlastsName = usedBlastsName;
            InitializeComponent();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            string name = textBoxName.Text.Trim();
            if (name == "")
            {
                DevComponents.DotNetBar.ToastNotification.Show(this, "Blast name is mandatory...");
                return;
            }
            if (usedBlastsName.Contains(name))
            {
                DevComponents.DotNetBar.ToastNotification.Show(this, "This project already has a blast with this name...");
                return;
            }
            // The new blast is the row after the blasts listed now, so it is the one selected when
            // the list reloads.
            Main.WebServices.createBlast(name, webProject, textBoxMine.Text, textBoxBlast.Text, textBoxBank.Text, textBoxFase.Text,
                Main.getConfiguration().JalberenBlastId ?? "", usedBlastsName.Count);
            DialogResult = DialogResult.OK;
            Close();
        }

        private TextBox addField(string text, int row)
        {
            Controls.Add(new Label { Text = text, AutoSize = true, Location = new Point(12, 15 + row * 28) });
            TextBox textBox = new TextBox { Location = new Point(110, 12 + row * 28), Size = new Size(240, 20), MaxLength = 100 };
            Controls.Add(textBox);
            return textBox;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            textBoxName = addField("Blast name:", 0);
            textBoxMine = addField("Mine:", 1);
            textBoxBlast = addField("Blast:", 2);
            textBoxBank = addField("Bench:", 3);
            textBoxFase = addField("Phase:", 4);
            buttonOk = new Button { Text = "Ok", Location = new Point(265, 160), Size = new Size(85, 26), UseVisualStyleBackColor = true };
            buttonOk.Click += buttonOk_Click;
            buttonCancelate = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(174, 160), Size = new Size(85, 26), UseVisualStyleBackColor = true };
            Controls.Add(buttonOk);
            Controls.Add(buttonCancelate);
            AcceptButton = buttonOk;
            CancelButton = buttonCancelate;
            ClientSize = new Size(364, 198);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New blast in " + webProject.Name;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
