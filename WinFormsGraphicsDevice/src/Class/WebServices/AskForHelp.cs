/*
 * Dialog built entirely in code for a help request. Add and Remove edit a list of up to five image
 * paths. Send requires a non-blank title and message, then hands the text and the five paths to
 * Main.WebServices.sendNewTask, with an empty string for each unused slot. finalized shows
 * whatever answer is passed back to it.
 */
using System;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.Help
{
    /// <summary>
    /// Help-desk ticket: a title, a message and up to five pictures (image files) sent through
    /// WebServices.sendNewTask with the autosave and the database; WebServices calls finalized
    /// with the server's answer when the send has ended.
    /// </summary>
    public class AskForHelp : Form
    {
        /// <summary>
        /// The main window; only its WebServices member is used here.
        /// </summary>
        private readonly Main Main;
        private TextBox textBoxTitle;
        private TextBox textBoxMessage;
        private ListBox listBoxPictures;
        private Button buttonAddPicture;
        private Button buttonRemovePicture;
        private Button buttonSend;
        private Label labelResult;

        public AskForHelp(Main Main)
        {
            this.Main = Main;
            Text = "Ask for help";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(460, 420);

            Controls.Add(new Label() { Left = 12, Top = 12, Width = 436, Text = "Title" });
            textBoxTitle = new TextBox() { Left = 12, Top = 32, Width = 436 };
            Controls.Add(new Label() { Left = 12, Top = 62, Width = 436, Text = "Message" });
            textBoxMessage = new TextBox() { Left = 12, Top = 82, Width = 436, Height = 150, Multiline = true, ScrollBars = ScrollBars.Vertical };
            Controls.Add(new Label() { Left = 12, Top = 240, Width = 436, Text = "Pictures (up to 5)" });
            // Holds full file paths as strings, which picture reads back by casting.
            listBoxPictures = new ListBox() { Left = 12, Top = 260, Width = 330, Height = 100 };
            buttonAddPicture = new Button() { Left = 348, Top = 260, Width = 100, Text = "Add..." };
            buttonRemovePicture = new Button() { Left = 348, Top = 290, Width = 100, Text = "Remove" };
            buttonSend = new Button() { Left = 348, Top = 380, Width = 100, Text = "Send" };
            labelResult = new Label() { Left = 12, Top = 384, Width = 330, Text = "" };
            buttonAddPicture.Click += buttonAddPicture_Click;
            // With nothing selected SelectedIndex is -1, so the click does nothing.
            buttonRemovePicture.Click += (sender, e) =>
            {
                if (listBoxPictures.SelectedIndex >= 0)
                {
                    listBoxPictures.Items.RemoveAt(listBoxPictures.SelectedIndex);
                }
            };
            buttonSend.Click += buttonSend_Click;
            Controls.AddRange(new Control[] { textBoxTitle, textBoxMessage, listBoxPictures, buttonAddPicture, buttonRemovePicture, buttonSend, labelResult });
        }

        private void buttonAddPicture_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog() { Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif" })
            {
                // The count is tested before the dialog opens, so with five pictures already
                // listed the click shows nothing.
                if (listBoxPictures.Items.Count < 5 && dialog.ShowDialog(this) == DialogResult.OK)
                {
                    listBoxPictures.Items.Add(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Path for slot index, or an empty string for a slot with no picture: with two pictures,
        /// slots 2 to 4 come back empty.
        /// </summary>
        private string picture(int index)
        {
            return index < listBoxPictures.Items.Count ? (string)listBoxPictures.Items[index] : "";
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            // A title or message of only spaces counts as empty, but the untrimmed text is what
            // gets sent.
            if (textBoxTitle.Text.Trim() == "" || textBoxMessage.Text.Trim() == "")
            {
                MessageBox.Show(this, "Please write a title and a message.");
                return;
            }
            // Stays until finalized writes the answer over it.
            labelResult.Text = "Sending...";
            Main.WebServices.sendNewTask(textBoxTitle.Text, textBoxMessage.Text, picture(0), picture(1), picture(2), picture(3), picture(4));
        }

        /// <summary>
        /// The send has ended with this answer (also shown to the user by WebServices).
        /// </summary>
        public void finalized(string result)
        {
            labelResult.Text = result;
        }
    }
}
