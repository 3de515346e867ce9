/*
 * Builds a fixed-size dialog entirely in code and returns its result by writing fields on the Main
 * instance passed in, not through a return value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.Triangulation
{
    /// <summary>
    /// Asks the name of a terrain layer about to be added. OK sets Main.LayerName and
    /// Main.LayerOption = 1; closing without OK leaves LayerOption 0, which cancels the layer.
    /// </summary>
    public class AddLayerName : Form
    {
        private readonly Main Main;
        private readonly TextBox textBoxName = new TextBox();
        private readonly Button buttonOk = new Button { Text = "OK" };
        private readonly Button buttonCancel = new Button { Text = "Cancel" };

        public AddLayerName(Main Main)
        {
            this.Main = Main;
            // Reset here so that closing by the title bar or Escape still leaves 0, even if an
            // earlier dialog had set it to 1.
            Main.LayerOption = 0;
            Text = "Layer name";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(260, 75);
            textBoxName.SetBounds(10, 10, 240, 22);
            // The default name counts the existing layers; with 2 configured layers, the box shows
            // "Layer 3".
            textBoxName.Text = "Layer " + (Main.getTriangulation().LayerConfiguration.Count + 1);
            buttonOk.SetBounds(95, 42, 75, 26);
            buttonCancel.SetBounds(175, 42, 75, 26);
            buttonOk.Click += buttonOk_Click;
            buttonCancel.Click += (s, e) => Close();
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.Add(textBoxName);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name keeps the dialog open and writes nothing to Main.
            if (textBoxName.Text.Trim() == "") return;
            // The name is trimmed, so "  Rock " is stored as "Rock".
            Main.LayerName = textBoxName.Text.Trim();
            Main.LayerOption = 1;
            Close();
        }
    }
}
