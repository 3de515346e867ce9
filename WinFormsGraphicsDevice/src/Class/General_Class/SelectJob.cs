using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// Asks which job of a Boretrak file holding several to read. OK writes the chosen job's index
    /// into Main.selectedIndexBoretrakJob; closing without OK leaves -1, which the reader answers
    /// with "You must select a job!".
    /// </summary>
    public class SelectJob : Form
    {
        private readonly Main Main;
        private readonly ListBox listBoxJobs = new ListBox();
        private readonly Button buttonOk = new Button { Text = "OK" };

        public SelectJob(List<string> jobs, Main Main)
        {
            this.Main = Main;
            Main.selectedIndexBoretrakJob = -1;
            Text = "Select job";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(260, 230);
            listBoxJobs.SetBounds(10, 10, 240, 170);
            listBoxJobs.Items.AddRange(jobs.ToArray());
            if (jobs.Count > 0) listBoxJobs.SelectedIndex = 0;
            listBoxJobs.DoubleClick += buttonOk_Click;
            buttonOk.SetBounds(175, 192, 75, 26);
            buttonOk.Click += buttonOk_Click;
            AcceptButton = buttonOk;
            Controls.Add(listBoxJobs);
            Controls.Add(buttonOk);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (listBoxJobs.SelectedIndex < 0) return;
            Main.selectedIndexBoretrakJob = listBoxJobs.SelectedIndex;
            Close();
        }
    }
}
