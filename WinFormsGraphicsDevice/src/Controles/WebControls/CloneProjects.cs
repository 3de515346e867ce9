/*
 * A dialog that clones a named blast into a project chosen from a list. The constructor binds the
 * caller's project list to a read-only, single-select grid and shows the blast name. On Ok, rows
 * are read back by column position into new WebProject objects. The selected row becomes the
 * project passed to cloneBlast along with the blast name and projectOwner, and the dialog then
 * closes. Nothing is sent when no row is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.WebServices;
using DevComponents.DotNetBar;

namespace WinFormsGraphicsDevice.Controles.WebControls {
    public class CloneProjects : System.Windows.Forms.Form {
        /// <summary>
        /// The blast name is shown in labelBlastName and passed unchanged to cloneBlast.
        /// </summary>
        private string blastName;
        private List<WebProject> projects;
        private Main Main;
        /// <summary>
        /// projectOwner is passed to cloneBlast as the second argument and is never shown in the
        /// grid.
        /// </summary>
        private WebProject projectOwner;

        #region ini
        /// <summary>
        /// The grid is bound to the same list instance that is passed in.
        /// </summary>
        public CloneProjects(List<WebProject> projects, string blastName, WebProject projectOwner, Main Main) {
            
            // The fields are set before InitializeComponent, and the label and grid are filled
            // after it, because the controls exist only once it has run.
            this.Main = Main;
            this.projects = projects;
            this.blastName = blastName;
            this.projectOwner = projectOwner;
            this.InitializeComponent();
            this.labelBlastName.Text = blastName;
            this.fill();
        }
        
        #endregion
        /// <summary>
        /// The grid shows one row per list item. An empty list leaves the grid empty, and Ok then
        /// stops at the selection check.
        /// </summary>
        void fill() {
            this.dataGridViewAllProjects.DataSource = this.projects;
        }

        

        private void buttonCancelate_Click(object sender, EventArgs e) {
            this.Close();

        }

        /// <summary>
        /// MultiSelect is off, so SelectedRows[0] is the single chosen row.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e) {
            // This check also covers an empty grid, so SelectedRows[0] below is never read without
            // a selection.
            if(this.dataGridViewAllProjects.SelectedRows.Count == 0) {
                ToastNotification.Show(this,"Select a project...");
                return;
            }
            List<WebProject> lpr = new List<WebProject>();
            // pr starts as an empty project, but the selection check guarantees the loop replaces
            // it with the selected row.
            WebProject pr = new WebProject();
            // Cells are read by column position: 0 is ServerId, 1 Name, 2 CreationData, 3 Owner.
            // Reordering the properties of WebProject would break this mapping. An empty cell
            // is read as an empty string.
            for (int i = 0; i < this.dataGridViewAllProjects.Rows.Count; i++) {
                // Convert.ToInt32 turns an empty ServerId cell into 0, and it throws on a cell
                // that is not numeric.
                if (i != this.dataGridViewAllProjects.SelectedRows[0].Index) {
                    //Se añaden a la lista de proyectos a los que se va a enviar el blast el proyecto diferente al proyecto OWNER
                    WebProject p = new WebProject() { Name = Convert.ToString(this.dataGridViewAllProjects[1, i].Value), CreationData = Convert.ToString(this.dataGridViewAllProjects[2, i].Value), ServerId = Convert.ToInt32(this.dataGridViewAllProjects[0, i].Value), Owner = Convert.ToString(this.dataGridViewAllProjects[3, i].Value) };
                    lpr.Add(p);
                } else {
                    //recuperamos el proyecto OWNER
                    pr = new WebProject() { Name = Convert.ToString(this.dataGridViewAllProjects[1, i].Value), CreationData = Convert.ToString(this.dataGridViewAllProjects[2, i].Value), ServerId = Convert.ToInt32(this.dataGridViewAllProjects[0, i].Value), Owner = Convert.ToString(this.dataGridViewAllProjects[3, i].Value) };
                }
            }
            // The selected row's project is passed as the last argument. The dialog closes right
            // away without waiting for the clone result.
            this.Main.WebServices.cloneBlast(this.blastName, this.projectOwner, pr);
            this.Close();
        }

        #region Designer
        /// <summary>
        /// InitializeComponent never creates a container here, so components stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label labelBlastName;
        private System.Windows.Forms.DataGridView dataGridViewAllProjects;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AllowUserToAddRows is false, so Rows.Count holds only the bound projects and no blank
        /// new-row. FullRowSelect with MultiSelect off yields exactly one selected row.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloneProjects));
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.labelBlastName = new System.Windows.Forms.Label();
            this.dataGridViewAllProjects = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAllProjects)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonOk.Location = new System.Drawing.Point(424, 254);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(85, 26);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonCancelate.Location = new System.Drawing.Point(333, 254);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new System.Drawing.Size(85, 26);
            this.buttonCancelate.TabIndex = 5;
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(33, 13);
            this.label14.TabIndex = 48;
            this.label14.Text = "Blast:";
            // 
            // labelBlastName
            // 
            this.labelBlastName.AutoSize = true;
            this.labelBlastName.Location = new System.Drawing.Point(51, 15);
            this.labelBlastName.Name = "labelBlastName";
            this.labelBlastName.Size = new System.Drawing.Size(33, 13);
            this.labelBlastName.TabIndex = 49;
            this.labelBlastName.Text = "Blast:";
            // 
            // dataGridViewAllProjects
            // 
            this.dataGridViewAllProjects.AllowUserToAddRows = false;
            this.dataGridViewAllProjects.AllowUserToDeleteRows = false;
            this.dataGridViewAllProjects.AllowUserToResizeRows = false;
            this.dataGridViewAllProjects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewAllProjects.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewAllProjects.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewAllProjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAllProjects.Location = new System.Drawing.Point(15, 35);
            this.dataGridViewAllProjects.MultiSelect = false;
            this.dataGridViewAllProjects.Name = "dataGridViewAllProjects";
            this.dataGridViewAllProjects.ReadOnly = true;
            this.dataGridViewAllProjects.RowHeadersVisible = false;
            this.dataGridViewAllProjects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAllProjects.Size = new System.Drawing.Size(494, 212);
            this.dataGridViewAllProjects.TabIndex = 50;
            // 
            // CloneProjects
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new System.Drawing.Size(521, 292);
            this.Controls.Add(this.dataGridViewAllProjects);
            this.Controls.Add(this.labelBlastName);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CloneProjects";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Clone Blasts";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAllProjects)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
