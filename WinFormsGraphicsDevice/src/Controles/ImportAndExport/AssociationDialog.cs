/*
 * Gives the association dialogs one layout: a read-only label column and a combo column that fills
 * the rest of the grid, with Ok and Cancel under it. Subclasses pass the form name, title and both
 * headers to the constructor, fill the rows, and override the button handlers, which here only
 * close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    /// <summary>
    /// The layout the association dialogs share: a grid with each value read from a file beside
    /// the entry chosen for it, over Ok and Cancel. Each dialog fills the grid and reads it back.
    /// </summary>
    public class AssociationDialog : Form
    {
        protected DataGridView dataGridView;
        protected DataGridViewTextBoxColumn columnLabel;
        protected DataGridViewComboBoxColumn columnChoice;
        private Button buttonOk;
        private Button buttonCancelate;

        /// <summary>
        /// The headers are set after InitializeComponent has created the columns.
        /// </summary>
        protected AssociationDialog(string name, string text, string labelHeader, string choiceHeader)
        {
            InitializeComponent();
            this.Name = name;
            this.Text = text;
            this.columnLabel.HeaderText = labelHeader;
            this.columnChoice.HeaderText = choiceHeader;
        }

        protected virtual void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected virtual void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.dataGridView = new DataGridView();
            this.columnLabel = new DataGridViewTextBoxColumn();
            this.columnChoice = new DataGridViewComboBoxColumn();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            this.columnLabel.Name = "columnLabel";
            this.columnLabel.ReadOnly = true;
            this.columnChoice.Name = "columnChoice";
            this.columnChoice.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { this.columnLabel, this.columnChoice });
            this.dataGridView.Location = new System.Drawing.Point(12, 12);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new Size(360, 200);
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Location = new System.Drawing.Point(287, 220);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancelate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancelate.Location = new System.Drawing.Point(196, 220);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(384, 258);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
