namespace WinFormsGraphicsDevice.Controles.WebControls
{
    partial class ProjectDetails
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectDetails));
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelOwner = new System.Windows.Forms.Label();
            this.dataGridViewAllProjects = new System.Windows.Forms.DataGridView();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.labelProjectName = new System.Windows.Forms.LinkLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonLeaveProject = new DevComponents.DotNetBar.ButtonX();
            this.buttonMakeOwner = new DevComponents.DotNetBar.ButtonX();
            this.buttonExclude = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAllProjects)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonClose.Location = new System.Drawing.Point(238, 309);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(85, 26);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // labelOwner
            // 
            this.labelOwner.AutoSize = true;
            this.labelOwner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOwner.ForeColor = System.Drawing.Color.Gray;
            this.labelOwner.Location = new System.Drawing.Point(12, 44);
            this.labelOwner.Name = "labelOwner";
            this.labelOwner.Size = new System.Drawing.Size(182, 15);
            this.labelOwner.TabIndex = 49;
            this.labelOwner.Text = "Owner: owner@mail.example";
            // 
            // dataGridViewAllProjects
            // 
            this.dataGridViewAllProjects.AllowUserToAddRows = false;
            this.dataGridViewAllProjects.AllowUserToDeleteRows = false;
            this.dataGridViewAllProjects.AllowUserToResizeRows = false;
            this.dataGridViewAllProjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewAllProjects.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewAllProjects.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewAllProjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAllProjects.Location = new System.Drawing.Point(10, 73);
            this.dataGridViewAllProjects.MultiSelect = false;
            this.dataGridViewAllProjects.Name = "dataGridViewAllProjects";
            this.dataGridViewAllProjects.ReadOnly = true;
            this.dataGridViewAllProjects.RowHeadersVisible = false;
            this.dataGridViewAllProjects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAllProjects.Size = new System.Drawing.Size(313, 194);
            this.dataGridViewAllProjects.TabIndex = 50;
            // 
            // circularProgress1
            // 
            this.circularProgress1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.Location = new System.Drawing.Point(13, 74);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(309, 192);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 54;
            // 
            // labelProjectName
            // 
            this.labelProjectName.AutoSize = true;
            this.labelProjectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProjectName.Location = new System.Drawing.Point(12, 15);
            this.labelProjectName.Name = "labelProjectName";
            this.labelProjectName.Size = new System.Drawing.Size(101, 20);
            this.labelProjectName.TabIndex = 55;
            this.labelProjectName.TabStop = true;
            this.labelProjectName.Text = "Project Brasil";
            this.toolTip1.SetToolTip(this.labelProjectName, "Click here to change the name of the project");
            this.labelProjectName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelProjectName_LinkClicked);
            // 
            // buttonLeaveProject
            // 
            this.buttonLeaveProject.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonLeaveProject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLeaveProject.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonLeaveProject.Image = global::WinFormsGraphicsDevice.Properties.Resources.cloudExitProject;
            this.buttonLeaveProject.ImageFixedSize = new System.Drawing.Size(28, 28);
            this.buttonLeaveProject.Location = new System.Drawing.Point(293, 273);
            this.buttonLeaveProject.Name = "buttonLeaveProject";
            this.buttonLeaveProject.Size = new System.Drawing.Size(30, 30);
            this.buttonLeaveProject.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonLeaveProject.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(56)))), ((int)(((byte)(0)))));
            this.buttonLeaveProject.TabIndex = 53;
            this.buttonLeaveProject.Tooltip = "Leave this project";
            this.buttonLeaveProject.Click += new System.EventHandler(this.buttonLeaveProject_Click);
            // 
            // buttonMakeOwner
            // 
            this.buttonMakeOwner.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonMakeOwner.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonMakeOwner.Image = global::WinFormsGraphicsDevice.Properties.Resources.cloudMakeOwner1;
            this.buttonMakeOwner.Location = new System.Drawing.Point(76, 273);
            this.buttonMakeOwner.Name = "buttonMakeOwner";
            this.buttonMakeOwner.Size = new System.Drawing.Size(60, 30);
            this.buttonMakeOwner.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonMakeOwner.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(56)))), ((int)(((byte)(0)))));
            this.buttonMakeOwner.TabIndex = 52;
            this.buttonMakeOwner.Tooltip = "Make admin";
            this.buttonMakeOwner.Click += new System.EventHandler(this.buttonMakeOwner_Click);
            // 
            // buttonExclude
            // 
            this.buttonExclude.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonExclude.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonExclude.Image = global::WinFormsGraphicsDevice.Properties.Resources.cloudDeleteUser1;
            this.buttonExclude.Location = new System.Drawing.Point(10, 273);
            this.buttonExclude.Name = "buttonExclude";
            this.buttonExclude.Size = new System.Drawing.Size(60, 30);
            this.buttonExclude.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonExclude.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(56)))), ((int)(((byte)(0)))));
            this.buttonExclude.TabIndex = 51;
            this.buttonExclude.Tooltip = "Exclude user of the project";
            this.buttonExclude.Click += new System.EventHandler(this.buttonExclude_Click);
            // 
            // ProjectDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(335, 349);
            this.Controls.Add(this.labelProjectName);
            this.Controls.Add(this.buttonLeaveProject);
            this.Controls.Add(this.buttonMakeOwner);
            this.Controls.Add(this.buttonExclude);
            this.Controls.Add(this.labelOwner);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.dataGridViewAllProjects);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProjectDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Project Details";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAllProjects)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelOwner;
        private System.Windows.Forms.DataGridView dataGridViewAllProjects;
        private DevComponents.DotNetBar.ButtonX buttonExclude;
        private DevComponents.DotNetBar.ButtonX buttonMakeOwner;
        private DevComponents.DotNetBar.ButtonX buttonLeaveProject;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private System.Windows.Forms.LinkLabel labelProjectName;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
