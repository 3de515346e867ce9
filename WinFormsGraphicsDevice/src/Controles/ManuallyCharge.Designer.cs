namespace WinFormsGraphicsDevice.Controles
{
	partial class ManuallyCharge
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManuallyCharge));
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.label34 = new System.Windows.Forms.Label();
			this.totalOfHoles = new System.Windows.Forms.Label();
			this.chargeVolume = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.warningBox1 = new DevComponents.DotNetBar.Controls.WarningBox();
			this.dataGrid = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column6 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.buttonAddDetonator = new DevComponents.DotNetBar.ButtonX();
			this.buttonDetonatorDelete = new DevComponents.DotNetBar.ButtonX();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// labelX4
			// 
			resources.ApplyResources(this.labelX4, "labelX4");
			this.labelX4.BackColor = System.Drawing.Color.Transparent;
			this.labelX4.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.labelX4.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
			this.labelX4.BackgroundStyle.BorderBottomWidth = 1;
			this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX4.ForeColor = System.Drawing.Color.DimGray;
			this.labelX4.Name = "labelX4";
			// 
			// label34
			// 
			resources.ApplyResources(this.label34, "label34");
			this.label34.BackColor = System.Drawing.Color.White;
			this.label34.ForeColor = System.Drawing.Color.Gray;
			this.label34.Name = "label34";
			// 
			// totalOfHoles
			// 
			resources.ApplyResources(this.totalOfHoles, "totalOfHoles");
			this.totalOfHoles.BackColor = System.Drawing.Color.White;
			this.totalOfHoles.ForeColor = System.Drawing.Color.Gray;
			this.totalOfHoles.Name = "totalOfHoles";
			// 
			// chargeVolume
			// 
			resources.ApplyResources(this.chargeVolume, "chargeVolume");
			this.chargeVolume.BackColor = System.Drawing.Color.White;
			this.chargeVolume.ForeColor = System.Drawing.Color.Gray;
			this.chargeVolume.Name = "chargeVolume";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.ForeColor = System.Drawing.Color.Gray;
			this.label2.Name = "label2";
			// 
			// buttonOk
			// 
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// warningBox1
			// 
			resources.ApplyResources(this.warningBox1, "warningBox1");
			this.warningBox1.BackColor = System.Drawing.Color.FromArgb(196, 219, 249);
			this.warningBox1.CloseButtonVisible = false;
			this.warningBox1.ForeColor = System.Drawing.Color.Black;
			this.warningBox1.Name = "warningBox1";
			this.warningBox1.OptionsButtonVisible = false;
			// 
			// dataGrid
			// 
			resources.ApplyResources(this.dataGrid, "dataGrid");
			this.dataGrid.AllowUserToAddRows = false;
			this.dataGrid.AllowUserToDeleteRows = false;
			this.dataGrid.AllowUserToResizeRows = false;
			this.dataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGrid.BackgroundColor = System.Drawing.Color.White;
			this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Column1,
			this.Column2,
			this.Column3,
			this.Column4,
			this.Column6,
			this.Column5});
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.RowHeadersVisible = false;
			this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellEndEdit);
			this.dataGrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellEnter);
			this.dataGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGrid_CurrentCellDirtyStateChanged);
			// 
			// Column1
			// 
			this.Column1.FillWeight = 10F;
			resources.ApplyResources(this.Column1, "Column1");
			this.Column1.Name = "Column1";
			// 
			// Column2
			// 
			resources.ApplyResources(this.Column2, "Column2");
			this.Column2.Name = "Column2";
			// 
			// Column3
			// 
			this.Column3.FillWeight = 20F;
			resources.ApplyResources(this.Column3, "Column3");
			this.Column3.Name = "Column3";
			// 
			// Column4
			// 
			this.Column4.FillWeight = 10F;
			resources.ApplyResources(this.Column4, "Column4");
			this.Column4.Name = "Column4";
			// 
			// Column6
			// 
			this.Column6.FillWeight = 10F;
			resources.ApplyResources(this.Column6, "Column6");
			this.Column6.Name = "Column6";
			this.Column6.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// Column5
			// 
			this.Column5.FillWeight = 20F;
			resources.ApplyResources(this.Column5, "Column5");
			this.Column5.Name = "Column5";
			// 
			// buttonAddDetonator
			// 
			resources.ApplyResources(this.buttonAddDetonator, "buttonAddDetonator");
			this.buttonAddDetonator.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonAddDetonator.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.buttonAddDetonator.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.buttonAddDetonator.Name = "buttonAddDetonator";
			this.buttonAddDetonator.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonAddDetonator.Symbol = "\uF067";
			this.buttonAddDetonator.SymbolColor = System.Drawing.Color.FromArgb(178, 59, 0);
			this.buttonAddDetonator.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
			this.buttonAddDetonator.Click += new System.EventHandler(this.buttonAddDetonator_Click);
			// 
			// buttonDetonatorDelete
			// 
			resources.ApplyResources(this.buttonDetonatorDelete, "buttonDetonatorDelete");
			this.buttonDetonatorDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonDetonatorDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.buttonDetonatorDelete.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.buttonDetonatorDelete.Name = "buttonDetonatorDelete";
			this.buttonDetonatorDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonDetonatorDelete.Symbol = "\uF00D";
			this.buttonDetonatorDelete.SymbolColor = System.Drawing.Color.FromArgb(178, 59, 0);
			this.buttonDetonatorDelete.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
			this.buttonDetonatorDelete.Click += new System.EventHandler(this.buttonDetonatorDelete_Click);
			// 
			// ManuallyCharge
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonAddDetonator);
			this.Controls.Add(this.buttonDetonatorDelete);
			this.Controls.Add(this.dataGrid);
			this.Controls.Add(this.warningBox1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.chargeVolume);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.totalOfHoles);
			this.Controls.Add(this.label34);
			this.Controls.Add(this.labelX4);
			this.Name = "ManuallyCharge";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevComponents.DotNetBar.LabelX labelX4;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label totalOfHoles;
		private System.Windows.Forms.Label chargeVolume;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button button1;
		private DevComponents.DotNetBar.Controls.WarningBox warningBox1;
		private System.Windows.Forms.DataGridView dataGrid;
		private DevComponents.DotNetBar.ButtonX buttonAddDetonator;
		private DevComponents.DotNetBar.ButtonX buttonDetonatorDelete;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Column6;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
	}
}
