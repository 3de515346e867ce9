namespace WinFormsGraphicsDevice.Controles
{
    partial class SafetyZone
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX labelExport;
        private System.Windows.Forms.Label label2;
        private DevComponents.Editors.IntegerInput integerInput1;
        private System.Windows.Forms.Button buttonOk;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private DevComponents.Editors.IntegerInput integerInput2;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.ButtonX buttonCalculate;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private Calvobex.GoogleMap.Map Map;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SafetyZone));
            this.labelExport = new DevComponents.DotNetBar.LabelX();
            this.label2 = new System.Windows.Forms.Label();
            this.integerInput1 = new DevComponents.Editors.IntegerInput();
            this.buttonOk = new System.Windows.Forms.Button();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.integerInput2 = new DevComponents.Editors.IntegerInput();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCalculate = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.Map = new Calvobex.GoogleMap.Map();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput2)).BeginInit();
            this.SuspendLayout();
            // 
            // labelExport
            // 
            this.labelExport.AutoSize = true;
            this.labelExport.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelExport.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelExport.BackgroundStyle.BorderBottomWidth = 1;
            this.labelExport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelExport.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExport.ForeColor = System.Drawing.Color.DimGray;
            this.labelExport.Location = new System.Drawing.Point(8, 8);
            this.labelExport.Name = "labelExport";
            this.labelExport.Size = new System.Drawing.Size(75, 20);
            this.labelExport.TabIndex = 95;
            this.labelExport.Text = "Safety Zone";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 449);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 96;
            this.label2.Text = "Blast Zones:";
            // 
            // integerInput1
            // 
            this.integerInput1.AllowEmptyState = false;
            this.integerInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInput1.Location = new System.Drawing.Point(76, 449);
            this.integerInput1.Margin = new System.Windows.Forms.Padding(2);
            this.integerInput1.MaxValue = 3;
            this.integerInput1.MinValue = 1;
            this.integerInput1.Name = "integerInput1";
            this.integerInput1.ShowUpDown = true;
            this.integerInput1.Size = new System.Drawing.Size(62, 20);
            this.integerInput1.TabIndex = 97;
            this.integerInput1.Value = 1;
            this.integerInput1.ValueChanged += new System.EventHandler(this.integerInput1_ValueChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Location = new System.Drawing.Point(804, 444);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(85, 26);
            this.buttonOk.TabIndex = 98;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.Location = new System.Drawing.Point(412, 443);
            this.circularProgress1.Margin = new System.Windows.Forms.Padding(2);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(42, 34);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 99;
            this.circularProgress1.Visible = false;
            // 
            // integerInput2
            // 
            this.integerInput2.AllowEmptyState = false;
            this.integerInput2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInput2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInput2.Increment = 25;
            this.integerInput2.Location = new System.Drawing.Point(207, 449);
            this.integerInput2.Margin = new System.Windows.Forms.Padding(2);
            this.integerInput2.MaxValue = 10000;
            this.integerInput2.MinValue = 10;
            this.integerInput2.Name = "integerInput2";
            this.integerInput2.ShowUpDown = true;
            this.integerInput2.Size = new System.Drawing.Size(62, 20);
            this.integerInput2.TabIndex = 101;
            this.integerInput2.Value = 400;
            this.integerInput2.ValueChanged += new System.EventHandler(this.integerInput2_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(153, 449);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 100;
            this.label1.Text = "Distance:";
            // 
            // buttonCalculate
            // 
            this.buttonCalculate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCalculate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCalculate.Location = new System.Drawing.Point(288, 444);
            this.buttonCalculate.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCalculate.Name = "buttonCalculate";
            this.buttonCalculate.Size = new System.Drawing.Size(115, 26);
            this.buttonCalculate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonCalculate.Symbol = "\uF013";
            this.buttonCalculate.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonCalculate.TabIndex = 102;
            this.buttonCalculate.Text = "Calculate";
            this.buttonCalculate.Click += new System.EventHandler(this.buttonCalculate_Click);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.AutoExpandOnClick = true;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new System.Drawing.Point(693, 444);
            this.buttonX1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(106, 26);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1});
            this.buttonX1.Symbol = "\uF14C";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX1.TabIndex = 104;
            this.buttonX1.Text = "Export";
            // 
            // buttonItem1
            // 
            this.buttonItem1.GlobalItem = false;
            this.buttonItem1.Image = global::WinFormsGraphicsDevice.Properties.Resources.teldaria;
            this.buttonItem1.ImageFixedSize = new System.Drawing.Size(200, 40);
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Click += new System.EventHandler(this.buttonItem1_Click);
            // 
            // Map
            // 
            this.Map.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Map.Location = new System.Drawing.Point(8, 34);
            this.Map.Name = "Map";
            this.Map.Size = new System.Drawing.Size(881, 395);
            this.Map.TabIndex = 105;
            this.Map.MapInitialized += new System.EventHandler<Calvobex.GoogleMap.Events.MapInitializedEventArgs>(this.Map_MapInitialized);
            // 
            // SafetyZone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(901, 482);
            this.Controls.Add(this.Map);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.buttonCalculate);
            this.Controls.Add(this.integerInput2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.integerInput1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelExport);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SafetyZone";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Safety Zone";
            this.Load += new System.EventHandler(this.SafetyZone_Load);
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
