/*
 * Keeps a list of reusable comment texts as one JSON string array under a single key of the
 * database's json table. It lets the user pick one into the main window's comments box. Add and
 * Delete change the in-memory list, and save then writes the whole list back and refills the list
 * box, so list box index i always matches comments[i]. OK, or a double-click on the list, appends
 * the chosen text and closes with DialogResult.OK; Cancel closes with DialogResult.Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Controles.Preloaded
{
    /// <summary>
    /// The pre-loaded comments of the blast properties panel: a list of texts kept in the local
    /// database (json table, "preloadedComments"), to which comments can be added or removed. The
    /// chosen comment is added to the blast's comments.
    /// </summary>
    public class Preloaded : Form
    {
        private const string configName = "preloadedComments";

        private Main Main;
        /// <summary>
        /// In the same order as the list box items; the Delete and OK handlers index into it with
        /// the list box's SelectedIndex.
        /// </summary>
        private List<string> comments;

        private ListBox listBoxComments;
        private TextBox textBoxNewComment;
        private Button buttonAdd;
        private Button buttonDelete;
        private Button buttonOk;
        private Button buttonCancelate;

        public Preloaded(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            comments = GetAll();
            fillList();
        }

        public static List<string> GetAll()
        {
            try
            {
                // Static, so it works without the form. A missing entry, a null deserialization or
                // any exception while reading or parsing gives an empty list instead of throwing.
                var stored = DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == configName);
                if (stored != null)
                {
                    return JsonConvert.DeserializeObject<List<string>>(stored.stringValue) ?? new List<string>();
                }
            }
            catch { }
            return new List<string>();
        }

        private void fillList()
        {
            listBoxComments.Items.Clear();
            listBoxComments.Items.AddRange(comments.Select(x => (object)x).ToArray());
        }

        private void save()
        {
            DatabaseUpdate.updateJson(configName, JsonConvert.SerializeObject(comments));
            fillList();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            string comment = textBoxNewComment.Text.Trim();
            // Empty texts and exact duplicates are ignored; List.Contains on strings compares
            // case-sensitively.
            if (comment == "" || comments.Contains(comment))
            {
                return;
            }
            comments.Add(comment);
            save();
            textBoxNewComment.Text = "";
            // The new comment is last in the list, and save has already refilled the box in that
            // order, so this selects it.
            listBoxComments.SelectedIndex = comments.Count - 1;
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (listBoxComments.SelectedIndex < 0)
            {
                return;
            }
            // Removing by the list box index is correct only because the box and comments share
            // the same order.
            comments.RemoveAt(listBoxComments.SelectedIndex);
            save();
        }

        /// <summary>
        /// Adds the selected comment as a new line of the panel's comments, and of the blast
        /// information the panel is saved into.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (listBoxComments.SelectedIndex < 0)
            {
                MessageBox.Show("You need to choose a comment.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string comment = comments[listBoxComments.SelectedIndex];
            // Searches Main's whole control tree by name. If nothing matches, no text is appended,
            // but the dialog still closes with OK.
            Control[] found = Main.Controls.Find("richTextBoxComments", true);
            if (found.Length > 0)
            {
                // An empty box takes the comment alone; otherwise the comment goes on a new line
                // after the existing text.
                found[0].Text = found[0].Text == "" ? comment : found[0].Text + Environment.NewLine + comment;
                if (Main.BlastInformation != null)
                {
                    // Mirrors the box text into the blast information so both hold the same
                    // comments.
                    Main.BlastInformation.Comments = found[0].Text;
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            listBoxComments = new ListBox { Location = new Point(12, 12), Size = new Size(400, 200), HorizontalScrollbar = true };
            listBoxComments.DoubleClick += buttonOk_Click;
            textBoxNewComment = new TextBox { Location = new Point(12, 222), Size = new Size(310, 20), MaxLength = 500 };
            buttonAdd = new Button { Text = "Add", Location = new Point(327, 220), Size = new Size(85, 24), UseVisualStyleBackColor = true };
            buttonAdd.Click += buttonAdd_Click;
            buttonDelete = new Button { Text = "Delete", Location = new Point(12, 256), Size = new Size(85, 26), UseVisualStyleBackColor = true };
            buttonDelete.Click += buttonDelete_Click;
            buttonOk = new Button { Text = "Ok", Location = new Point(327, 256), Size = new Size(85, 26), UseVisualStyleBackColor = true };
            buttonOk.Click += buttonOk_Click;
            buttonCancelate = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(236, 256), Size = new Size(85, 26), UseVisualStyleBackColor = true };
            Controls.Add(listBoxComments);
            Controls.Add(textBoxNewComment);
            Controls.Add(buttonAdd);
            Controls.Add(buttonDelete);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancelate);
            CancelButton = buttonCancelate;
            ClientSize = new Size(424, 294);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Pre-loaded comments";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
