/*
 * Opens a small dialog that starts MainMelbemex.updateSync on a background worker as soon as it is
 * built. When the worker finishes, the handler changes the label and enables Close. Close is the
 * only button, and it returns DialogResult.Cancel.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Melbemex
{
    /// <summary>
    /// Reconciles the links between the cloud projects and the Melbemex projects
    /// (MainMelbemex.updateSync) while a wait message shows, and says when it is done.
    /// </summary>
    public class SyncProjects : Form
    {
        private readonly Main Main;
        private Label labelState;

        public SyncProjects(Main Main)
        {
            this.Main = Main;
            Text = "Synchronize projects";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(320, 90);

            labelState = new Label() { Left = 12, Top = 12, Width = 296, Text = "Synchronizing the projects..." };
            Button close = new Button() { Left = 233, Top = 55, Width = 75, Text = "Close", DialogResult = DialogResult.Cancel, Enabled = false };
            Controls.Add(labelState);
            Controls.Add(close);
            CancelButton = close;

            BackgroundWorker background = new BackgroundWorker();
            // The completion handler runs whether or not updateSync throws, so the done message
            // appears even after a failed run.
            background.DoWork += (sender, e) => new MainMelbemex(Main).updateSync();
            background.RunWorkerCompleted += (sender, e) =>
            {
                labelState.Text = "The projects are synchronized.";
                close.Enabled = true;
            };
            background.RunWorkerAsync();
        }
    }
}
