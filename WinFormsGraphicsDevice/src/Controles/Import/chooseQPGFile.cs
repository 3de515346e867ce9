/*
 * Shows a dialog that lists the section headers found in a table of text rows and returns the rows
 * of the sections the user checks. The constructor scans the rows for headers and fills the
 * checked list. Ok copies each checked section's data rows, pads them with "0" to equal length and
 * stores them in FileOperations.resultsQPG. Cancel closes without writing that property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles.Import {
    public class chooseQPGFile : Form {
        /// <summary>
        /// Each inner list is one row of cells; a row whose first cell starts with "[" is a section
        /// header.
        /// </summary>
        private List<List<string>> listString;
        private FileOperations FileOperations;
        private IContainer components;
        private Label label14;
        private Button buttonOk;
        private CheckedListBox checkedListBox1;
        private Button button1;

        public chooseQPGFile(List<List<string>> listString, FileOperations FileOperations) {
            this.FileOperations = FileOperations;
            this.listString = listString;
            InitializeComponent();

            for (int a = 0; a < listString.Count; a++) {
                if (listString[a].Count > 0 && listString[a].First().Length > 0 && listString[a].First().Substring(0, 1) == "[") {
                    string sonuc = listString[a].First().Substring(1);
                    // The first and last characters are cut, so "[Temp]" is listed as "Temp"; a
                    // header reading "eof" in any letter case is not listed.
                    sonuc = sonuc.Substring(0, sonuc.Length - 1);
                    if (sonuc.ToLower() != "eof") {
                        checkedListBox1.Items.Add(sonuc);
                    }
                }
            }
        }
        private void button1_Click(object sender, EventArgs e) {
            listString = new List<List<string>>();
            Close();
        }
        private void buttonOk_Click(object sender, EventArgs e) {
            List<List<string>> lyList = new List<List<string>>();
            for (int a = 0; a < listString.Count; a++) {
                if (listString[a].Count > 0 && listString[a].First().Length > 0 && listString[a].First().Substring(0, 1) == "[") {
                    string sonuc = listString[a].First().Substring(1);
                    sonuc = sonuc.Substring(0, sonuc.Length - 1);
                    for (int b = 0; b < checkedListBox1.CheckedItems.Count; b++) {
                        if (checkedListBox1.CheckedItems[b].ToString() == sonuc) {
                            try {
                                // The row after a header holds the row count. With a count of 3,
                                // rows a+2 to a+4 are copied. If conversion or indexing throws,
                                // rows already copied stay and that section stops there.
                                int count = Convert.ToInt32(listString[a + 1].First());
                                for (int c = a + 2; c < a + 2 + count; c++) {
                                    lyList.Add(listString[c]);
                                }
                            } catch { }
                            // A header is matched with at most one checked item.
                            break;
                        }
                    }
                }
            }
            if (lyList.Count > 0) {
                // Rows of 2 and 4 cells give max 4, so the shorter row gets two "0" cells. These
                // row lists are the caller's own objects, so the padding shows in the input too.
                int max = lyList.Max(x => x.Count);
                for (int a = 0; a < lyList.Count; a++) {
                    while (lyList[a].Count < max) {
                        lyList[a].Add("0");
                    }
                }
            }
            listString = lyList;
            // Only this path writes resultsQPG; Cancel just empties the local list.
            FileOperations.resultsQPG = listString;
            Close();
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            label14 = new Label();
            buttonOk = new Button();
            checkedListBox1 = new CheckedListBox();
            button1 = new Button();
            SuspendLayout();
            label14.AutoSize = true;
            label14.Location = new Point(12, 9);
            label14.Name = "label14";
            label14.Size = new Size(36, 13);
            label14.TabIndex = 52;
            label14.Text = "Label:";
            buttonOk.ForeColor = Color.FromArgb(64, 64, 64);
            buttonOk.Location = new Point(101, 215);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(85, 26);
            buttonOk.TabIndex = 1;
            buttonOk.Text = "Ok";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);
            checkedListBox1.FormattingEnabled = true;
            checkedListBox1.Location = new Point(12, 25);
            checkedListBox1.Name = "checkedListBox1";
            checkedListBox1.Size = new Size(174, 184);
            checkedListBox1.TabIndex = 0;
            button1.ForeColor = Color.FromArgb(64, 64, 64);
            button1.Location = new Point(12, 215);
            button1.Name = "button1";
            button1.Size = new Size(85, 26);
            button1.TabIndex = 2;
            button1.Text = "Cancel";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            AcceptButton = buttonOk;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(198, 250);
            Controls.Add(button1);
            Controls.Add(checkedListBox1);
            Controls.Add(label14);
            Controls.Add(buttonOk);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "chooseQPGFile";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Select Labels";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
