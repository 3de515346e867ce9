namespace WinFormsGraphicsDevice.Controles
{
    partial class FilterHolesByGeometry
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterHolesByGeometry));
            this.checkBoxLength = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.minLength = new DevComponents.Editors.DoubleInput();
            this.maxLength = new DevComponents.Editors.DoubleInput();
            this.checkBoxSubdrilling = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.minSubdrilling = new DevComponents.Editors.DoubleInput();
            this.maxSubdrilling = new DevComponents.Editors.DoubleInput();
            this.checkBoxStemming = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.minStemming = new DevComponents.Editors.DoubleInput();
            this.maxStemming = new DevComponents.Editors.DoubleInput();
            this.checkBoxDiameter = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.minDiameter = new DevComponents.Editors.DoubleInput();
            this.maxDiameter = new DevComponents.Editors.DoubleInput();
            this.buttonOk = new System.Windows.Forms.Button();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.maxInclination = new DevComponents.Editors.DoubleInput();
            this.minInclination = new DevComponents.Editors.DoubleInput();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBoxInclination = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.minLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minSubdrilling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxSubdrilling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minStemming)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxStemming)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minDiameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDiameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxInclination)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minInclination)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxLength
            // 
            resources.ApplyResources(this.checkBoxLength, "checkBoxLength");
            this.checkBoxLength.Name = "checkBoxLength";
            this.checkBoxLength.UseVisualStyleBackColor = true;
            this.checkBoxLength.CheckedChanged += new System.EventHandler(this.checkBoxLength_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.ForeColor = System.Drawing.Color.DimGray;
            this.label30.Name = "label30";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.ForeColor = System.Drawing.Color.DimGray;
            this.label28.Name = "label28";
            // 
            // minLength
            // 
            resources.ApplyResources(this.minLength, "minLength");
            this.minLength.AllowEmptyState = false;
            this.minLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.minLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.minLength.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("minLength.ButtonCalculator.DisplayPosition")));
            this.minLength.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("minLength.ButtonCalculator.Image")));
            this.minLength.ButtonCalculator.Text = resources.GetString("minLength.ButtonCalculator.Text");
            this.minLength.ButtonCalculator.Tooltip = resources.GetString("minLength.ButtonCalculator.Tooltip");
            this.minLength.ButtonClear.DisplayPosition = ((int)(resources.GetObject("minLength.ButtonClear.DisplayPosition")));
            this.minLength.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("minLength.ButtonClear.Image")));
            this.minLength.ButtonClear.Text = resources.GetString("minLength.ButtonClear.Text");
            this.minLength.ButtonClear.Tooltip = resources.GetString("minLength.ButtonClear.Tooltip");
            this.minLength.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("minLength.ButtonCustom.DisplayPosition")));
            this.minLength.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("minLength.ButtonCustom.Image")));
            this.minLength.ButtonCustom.Text = resources.GetString("minLength.ButtonCustom.Text");
            this.minLength.ButtonCustom.Tooltip = resources.GetString("minLength.ButtonCustom.Tooltip");
            this.minLength.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("minLength.ButtonCustom2.DisplayPosition")));
            this.minLength.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("minLength.ButtonCustom2.Image")));
            this.minLength.ButtonCustom2.Text = resources.GetString("minLength.ButtonCustom2.Text");
            this.minLength.ButtonCustom2.Tooltip = resources.GetString("minLength.ButtonCustom2.Tooltip");
            this.minLength.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("minLength.ButtonDropDown.DisplayPosition")));
            this.minLength.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("minLength.ButtonDropDown.Image")));
            this.minLength.ButtonDropDown.Text = resources.GetString("minLength.ButtonDropDown.Text");
            this.minLength.ButtonDropDown.Tooltip = resources.GetString("minLength.ButtonDropDown.Tooltip");
            this.minLength.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("minLength.ButtonFreeText.DisplayPosition")));
            this.minLength.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("minLength.ButtonFreeText.Image")));
            this.minLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.minLength.ButtonFreeText.Text = resources.GetString("minLength.ButtonFreeText.Text");
            this.minLength.ButtonFreeText.Tooltip = resources.GetString("minLength.ButtonFreeText.Tooltip");
            this.minLength.Increment = 0.1D;
            this.minLength.MaxValue = 10000D;
            this.minLength.MinValue = 0.01D;
            this.minLength.Name = "minLength";
            this.minLength.ShowUpDown = true;
            this.minLength.Value = 1D;
            this.minLength.ValueChanged += new System.EventHandler(this.maxLength_ValueChanged);
            // 
            // maxLength
            // 
            resources.ApplyResources(this.maxLength, "maxLength");
            this.maxLength.AllowEmptyState = false;
            this.maxLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.maxLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.maxLength.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("maxLength.ButtonCalculator.DisplayPosition")));
            this.maxLength.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("maxLength.ButtonCalculator.Image")));
            this.maxLength.ButtonCalculator.Text = resources.GetString("maxLength.ButtonCalculator.Text");
            this.maxLength.ButtonCalculator.Tooltip = resources.GetString("maxLength.ButtonCalculator.Tooltip");
            this.maxLength.ButtonClear.DisplayPosition = ((int)(resources.GetObject("maxLength.ButtonClear.DisplayPosition")));
            this.maxLength.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("maxLength.ButtonClear.Image")));
            this.maxLength.ButtonClear.Text = resources.GetString("maxLength.ButtonClear.Text");
            this.maxLength.ButtonClear.Tooltip = resources.GetString("maxLength.ButtonClear.Tooltip");
            this.maxLength.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("maxLength.ButtonCustom.DisplayPosition")));
            this.maxLength.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("maxLength.ButtonCustom.Image")));
            this.maxLength.ButtonCustom.Text = resources.GetString("maxLength.ButtonCustom.Text");
            this.maxLength.ButtonCustom.Tooltip = resources.GetString("maxLength.ButtonCustom.Tooltip");
            this.maxLength.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("maxLength.ButtonCustom2.DisplayPosition")));
            this.maxLength.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("maxLength.ButtonCustom2.Image")));
            this.maxLength.ButtonCustom2.Text = resources.GetString("maxLength.ButtonCustom2.Text");
            this.maxLength.ButtonCustom2.Tooltip = resources.GetString("maxLength.ButtonCustom2.Tooltip");
            this.maxLength.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("maxLength.ButtonDropDown.DisplayPosition")));
            this.maxLength.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("maxLength.ButtonDropDown.Image")));
            this.maxLength.ButtonDropDown.Text = resources.GetString("maxLength.ButtonDropDown.Text");
            this.maxLength.ButtonDropDown.Tooltip = resources.GetString("maxLength.ButtonDropDown.Tooltip");
            this.maxLength.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("maxLength.ButtonFreeText.DisplayPosition")));
            this.maxLength.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("maxLength.ButtonFreeText.Image")));
            this.maxLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.maxLength.ButtonFreeText.Text = resources.GetString("maxLength.ButtonFreeText.Text");
            this.maxLength.ButtonFreeText.Tooltip = resources.GetString("maxLength.ButtonFreeText.Tooltip");
            this.maxLength.Increment = 0.1D;
            this.maxLength.MaxValue = 10000D;
            this.maxLength.MinValue = 0.01D;
            this.maxLength.Name = "maxLength";
            this.maxLength.ShowUpDown = true;
            this.maxLength.Value = 20D;
            this.maxLength.ValueChanged += new System.EventHandler(this.maxLength_ValueChanged);
            // 
            // checkBoxSubdrilling
            // 
            resources.ApplyResources(this.checkBoxSubdrilling, "checkBoxSubdrilling");
            this.checkBoxSubdrilling.Name = "checkBoxSubdrilling";
            this.checkBoxSubdrilling.UseVisualStyleBackColor = true;
            this.checkBoxSubdrilling.CheckedChanged += new System.EventHandler(this.checkBoxLength_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Name = "label3";
            // 
            // minSubdrilling
            // 
            resources.ApplyResources(this.minSubdrilling, "minSubdrilling");
            this.minSubdrilling.AllowEmptyState = false;
            this.minSubdrilling.BackgroundStyle.Class = "DateTimeInputBackground";
            this.minSubdrilling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.minSubdrilling.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("minSubdrilling.ButtonCalculator.DisplayPosition")));
            this.minSubdrilling.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("minSubdrilling.ButtonCalculator.Image")));
            this.minSubdrilling.ButtonCalculator.Text = resources.GetString("minSubdrilling.ButtonCalculator.Text");
            this.minSubdrilling.ButtonCalculator.Tooltip = resources.GetString("minSubdrilling.ButtonCalculator.Tooltip");
            this.minSubdrilling.ButtonClear.DisplayPosition = ((int)(resources.GetObject("minSubdrilling.ButtonClear.DisplayPosition")));
            this.minSubdrilling.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("minSubdrilling.ButtonClear.Image")));
            this.minSubdrilling.ButtonClear.Text = resources.GetString("minSubdrilling.ButtonClear.Text");
            this.minSubdrilling.ButtonClear.Tooltip = resources.GetString("minSubdrilling.ButtonClear.Tooltip");
            this.minSubdrilling.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("minSubdrilling.ButtonCustom.DisplayPosition")));
            this.minSubdrilling.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("minSubdrilling.ButtonCustom.Image")));
            this.minSubdrilling.ButtonCustom.Text = resources.GetString("minSubdrilling.ButtonCustom.Text");
            this.minSubdrilling.ButtonCustom.Tooltip = resources.GetString("minSubdrilling.ButtonCustom.Tooltip");
            this.minSubdrilling.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("minSubdrilling.ButtonCustom2.DisplayPosition")));
            this.minSubdrilling.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("minSubdrilling.ButtonCustom2.Image")));
            this.minSubdrilling.ButtonCustom2.Text = resources.GetString("minSubdrilling.ButtonCustom2.Text");
            this.minSubdrilling.ButtonCustom2.Tooltip = resources.GetString("minSubdrilling.ButtonCustom2.Tooltip");
            this.minSubdrilling.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("minSubdrilling.ButtonDropDown.DisplayPosition")));
            this.minSubdrilling.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("minSubdrilling.ButtonDropDown.Image")));
            this.minSubdrilling.ButtonDropDown.Text = resources.GetString("minSubdrilling.ButtonDropDown.Text");
            this.minSubdrilling.ButtonDropDown.Tooltip = resources.GetString("minSubdrilling.ButtonDropDown.Tooltip");
            this.minSubdrilling.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("minSubdrilling.ButtonFreeText.DisplayPosition")));
            this.minSubdrilling.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("minSubdrilling.ButtonFreeText.Image")));
            this.minSubdrilling.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.minSubdrilling.ButtonFreeText.Text = resources.GetString("minSubdrilling.ButtonFreeText.Text");
            this.minSubdrilling.ButtonFreeText.Tooltip = resources.GetString("minSubdrilling.ButtonFreeText.Tooltip");
            this.minSubdrilling.Increment = 0.1D;
            this.minSubdrilling.MaxValue = 10000D;
            this.minSubdrilling.MinValue = 0.01D;
            this.minSubdrilling.Name = "minSubdrilling";
            this.minSubdrilling.ShowUpDown = true;
            this.minSubdrilling.Value = 0.1D;
            this.minSubdrilling.ValueChanged += new System.EventHandler(this.maxLength_ValueChanged);
            // 
            // maxSubdrilling
            // 
            resources.ApplyResources(this.maxSubdrilling, "maxSubdrilling");
            this.maxSubdrilling.AllowEmptyState = false;
            this.maxSubdrilling.BackgroundStyle.Class = "DateTimeInputBackground";
            this.maxSubdrilling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.maxSubdrilling.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("maxSubdrilling.ButtonCalculator.DisplayPosition")));
            this.maxSubdrilling.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("maxSubdrilling.ButtonCalculator.Image")));
            this.maxSubdrilling.ButtonCalculator.Text = resources.GetString("maxSubdrilling.ButtonCalculator.Text");
            this.maxSubdrilling.ButtonCalculator.Tooltip = resources.GetString("maxSubdrilling.ButtonCalculator.Tooltip");
            this.maxSubdrilling.ButtonClear.DisplayPosition = ((int)(resources.GetObject("maxSubdrilling.ButtonClear.DisplayPosition")));
            this.maxSubdrilling.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("maxSubdrilling.ButtonClear.Image")));
            this.maxSubdrilling.ButtonClear.Text = resources.GetString("maxSubdrilling.ButtonClear.Text");
            this.maxSubdrilling.ButtonClear.Tooltip = resources.GetString("maxSubdrilling.ButtonClear.Tooltip");
            this.maxSubdrilling.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("maxSubdrilling.ButtonCustom.DisplayPosition")));
            this.maxSubdrilling.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("maxSubdrilling.ButtonCustom.Image")));
            this.maxSubdrilling.ButtonCustom.Text = resources.GetString("maxSubdrilling.ButtonCustom.Text");
            this.maxSubdrilling.ButtonCustom.Tooltip = resources.GetString("maxSubdrilling.ButtonCustom.Tooltip");
            this.maxSubdrilling.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("maxSubdrilling.ButtonCustom2.DisplayPosition")));
            this.maxSubdrilling.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("maxSubdrilling.ButtonCustom2.Image")));
            this.maxSubdrilling.ButtonCustom2.Text = resources.GetString("maxSubdrilling.ButtonCustom2.Text");
            this.maxSubdrilling.ButtonCustom2.Tooltip = resources.GetString("maxSubdrilling.ButtonCustom2.Tooltip");
            this.maxSubdrilling.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("maxSubdrilling.ButtonDropDown.DisplayPosition")));
            this.maxSubdrilling.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("maxSubdrilling.ButtonDropDown.Image")));
            this.maxSubdrilling.ButtonDropDown.Text = resources.GetString("maxSubdrilling.ButtonDropDown.Text");
            this.maxSubdrilling.ButtonDropDown.Tooltip = resources.GetString("maxSubdrilling.ButtonDropDown.Tooltip");
            this.maxSubdrilling.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("maxSubdrilling.ButtonFreeText.DisplayPosition")));
            this.maxSubdrilling.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("maxSubdrilling.ButtonFreeText.Image")));
            this.maxSubdrilling.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.maxSubdrilling.ButtonFreeText.Text = resources.GetString("maxSubdrilling.ButtonFreeText.Text");
            this.maxSubdrilling.ButtonFreeText.Tooltip = resources.GetString("maxSubdrilling.ButtonFreeText.Tooltip");
            this.maxSubdrilling.Increment = 0.1D;
            this.maxSubdrilling.MaxValue = 10000D;
            this.maxSubdrilling.MinValue = 0.01D;
            this.maxSubdrilling.Name = "maxSubdrilling";
            this.maxSubdrilling.ShowUpDown = true;
            this.maxSubdrilling.Value = 5D;
            this.maxSubdrilling.ValueChanged += new System.EventHandler(this.maxLength_ValueChanged);
            // 
            // checkBoxStemming
            // 
            resources.ApplyResources(this.checkBoxStemming, "checkBoxStemming");
            this.checkBoxStemming.Name = "checkBoxStemming";
            this.checkBoxStemming.UseVisualStyleBackColor = true;
            this.checkBoxStemming.CheckedChanged += new System.EventHandler(this.checkBoxLength_CheckedChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Name = "label5";
            // 
            // minStemming
            // 
            resources.ApplyResources(this.minStemming, "minStemming");
            this.minStemming.AllowEmptyState = false;
            this.minStemming.BackgroundStyle.Class = "DateTimeInputBackground";
            this.minStemming.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.minStemming.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("minStemming.ButtonCalculator.DisplayPosition")));
            this.minStemming.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("minStemming.ButtonCalculator.Image")));
            this.minStemming.ButtonCalculator.Text = resources.GetString("minStemming.ButtonCalculator.Text");
            this.minStemming.ButtonCalculator.Tooltip = resources.GetString("minStemming.ButtonCalculator.Tooltip");
            this.minStemming.ButtonClear.DisplayPosition = ((int)(resources.GetObject("minStemming.ButtonClear.DisplayPosition")));
            this.minStemming.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("minStemming.ButtonClear.Image")));
            this.minStemming.ButtonClear.Text = resources.GetString("minStemming.ButtonClear.Text");
            this.minStemming.ButtonClear.Tooltip = resources.GetString("minStemming.ButtonClear.Tooltip");
            this.minStemming.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("minStemming.ButtonCustom.DisplayPosition")));
            this.minStemming.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("minStemming.ButtonCustom.Image")));
            this.minStemming.ButtonCustom.Text = resources.GetString("minStemming.ButtonCustom.Text");
            this.minStemming.ButtonCustom.Tooltip = resources.GetString("minStemming.ButtonCustom.Tooltip");
            this.minStemming.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("minStemming.ButtonCustom2.DisplayPosition")));
            this.minStemming.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("minStemming.ButtonCustom2.Image")));
            this.minStemming.ButtonCustom2.Text = resources.GetString("minStemming.ButtonCustom2.Text");
            this.minStemming.ButtonCustom2.Tooltip = resources.GetString("minStemming.ButtonCustom2.Tooltip");
            this.minStemming.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("minStemming.ButtonDropDown.DisplayPosition")));
            this.minStemming.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("minStemming.ButtonDropDown.Image")));
            this.minStemming.ButtonDropDown.Text = resources.GetString("minStemming.ButtonDropDown.Text");
            this.minStemming.ButtonDropDown.Tooltip = resources.GetString("minStemming.ButtonDropDown.Tooltip");
            this.minStemming.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("minStemming.ButtonFreeText.DisplayPosition")));
            this.minStemming.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("minStemming.ButtonFreeText.Image")));
            this.minStemming.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.minStemming.ButtonFreeText.Text = resources.GetString("minStemming.ButtonFreeText.Text");
            this.minStemming.ButtonFreeText.Tooltip = resources.GetString("minStemming.ButtonFreeText.Tooltip");
            this.minStemming.Increment = 0.1D;
            this.minStemming.MaxValue = 10000D;
            this.minStemming.MinValue = 0.01D;
            this.minStemming.Name = "minStemming";
            this.minStemming.ShowUpDown = true;
            this.minStemming.Value = 0.5D;
            this.minStemming.ValueChanged += new System.EventHandler(this.maxLength_ValueChanged);
            // 
            // maxStemming
            // 
            resources.ApplyResources(this.maxStemming, "maxStemming");
            this.maxStemming.AllowEmptyState = false;
            this.maxStemming.BackgroundStyle.Class = "DateTimeInputBackground";
            this.maxStemming.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.maxStemming.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("maxStemming.ButtonCalculator.DisplayPosition")));
            this.maxStemming.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("maxStemming.ButtonCalculator.Image")));
            this.maxStemming.ButtonCalculator.Text = resources.GetString("maxStemming.ButtonCalculator.Text");
            this.maxStemming.ButtonCalculator.Tooltip = resources.GetString("maxStemming.ButtonCalculator.Tooltip");
            this.maxStemming.ButtonClear.DisplayPosition = ((int)(resources.GetObject("maxStemming.ButtonClear.DisplayPosition")));
            this.maxStemming.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("maxStemming.ButtonClear.Image")));
            this.maxStemming.ButtonClear.Text = resources.GetString("maxStemming.ButtonClear.Text");
            this.maxStemming.ButtonClear.Tooltip = resources.GetString("maxStemming.ButtonClear.Tooltip");
            this.maxStemming.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("maxStemming.ButtonCustom.DisplayPosition")));
            this.maxStemming.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("maxStemming.ButtonCustom.Image")));
            this.maxStemming.ButtonCustom.Text = resources.GetString("maxStemming.ButtonCustom.Text");
            this.maxStemming.ButtonCustom.Tooltip = resources.GetString("maxStemming.ButtonCustom.Tooltip");
            this.maxStemming.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("maxStemming.ButtonCustom2.DisplayPosition")));
            this.maxStemming.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("maxStemming.ButtonCustom2.Image")));
            this.maxStemming.ButtonCustom2.Text = resources.GetString("maxStemming.ButtonCustom2.Text");
            this.maxStemming.ButtonCustom2.Tooltip = resources.GetString("maxStemming.ButtonCustom2.Tooltip");
            this.maxStemming.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("maxStemming.ButtonDropDown.DisplayPosition")));
            this.maxStemming.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("maxStemming.ButtonDropDown.Image")));
            this.maxStemming.ButtonDropDown.Text = resources.GetString("maxStemming.ButtonDropDown.Text");
            this.maxStemming.ButtonDropDown.Tooltip = resources.GetString("maxStemming.ButtonDropDown.Tooltip");
            this.maxStemming.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("maxStemming.ButtonFreeText.DisplayPosition")));
            this.maxStemming.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("maxStemming.ButtonFreeText.Image")));
            this.maxStemming.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.maxStemming.ButtonFreeText.Text = resources.GetString("maxStemming.ButtonFreeText.Text");
            this.maxStemming.ButtonFreeText.Tooltip = resources.GetString("maxStemming.ButtonFreeText.Tooltip");
            this.maxStemming.Increment = 0.1D;
            this.maxStemming.MaxValue = 10000D;
            this.maxStemming.MinValue = 0.01D;
            this.maxStemming.Name = "maxStemming";
            this.maxStemming.ShowUpDown = true;
            this.maxStemming.Value = 5D;
            this.maxStemming.ValueChanged += new System.EventHandler(this.maxLength_ValueChanged);
            // 
            // checkBoxDiameter
            // 
            resources.ApplyResources(this.checkBoxDiameter, "checkBoxDiameter");
            this.checkBoxDiameter.Name = "checkBoxDiameter";
            this.checkBoxDiameter.UseVisualStyleBackColor = true;
            this.checkBoxDiameter.CheckedChanged += new System.EventHandler(this.checkBoxLength_CheckedChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Name = "label7";
            // 
            // minDiameter
            // 
            resources.ApplyResources(this.minDiameter, "minDiameter");
            this.minDiameter.AllowEmptyState = false;
            this.minDiameter.BackgroundStyle.Class = "DateTimeInputBackground";
            this.minDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.minDiameter.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("minDiameter.ButtonCalculator.DisplayPosition")));
            this.minDiameter.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("minDiameter.ButtonCalculator.Image")));
            this.minDiameter.ButtonCalculator.Text = resources.GetString("minDiameter.ButtonCalculator.Text");
            this.minDiameter.ButtonCalculator.Tooltip = resources.GetString("minDiameter.ButtonCalculator.Tooltip");
            this.minDiameter.ButtonClear.DisplayPosition = ((int)(resources.GetObject("minDiameter.ButtonClear.DisplayPosition")));
            this.minDiameter.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("minDiameter.ButtonClear.Image")));
            this.minDiameter.ButtonClear.Text = resources.GetString("minDiameter.ButtonClear.Text");
            this.minDiameter.ButtonClear.Tooltip = resources.GetString("minDiameter.ButtonClear.Tooltip");
            this.minDiameter.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("minDiameter.ButtonCustom.DisplayPosition")));
            this.minDiameter.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("minDiameter.ButtonCustom.Image")));
            this.minDiameter.ButtonCustom.Text = resources.GetString("minDiameter.ButtonCustom.Text");
            this.minDiameter.ButtonCustom.Tooltip = resources.GetString("minDiameter.ButtonCustom.Tooltip");
            this.minDiameter.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("minDiameter.ButtonCustom2.DisplayPosition")));
            this.minDiameter.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("minDiameter.ButtonCustom2.Image")));
            this.minDiameter.ButtonCustom2.Text = resources.GetString("minDiameter.ButtonCustom2.Text");
            this.minDiameter.ButtonCustom2.Tooltip = resources.GetString("minDiameter.ButtonCustom2.Tooltip");
            this.minDiameter.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("minDiameter.ButtonDropDown.DisplayPosition")));
            this.minDiameter.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("minDiameter.ButtonDropDown.Image")));
            this.minDiameter.ButtonDropDown.Text = resources.GetString("minDiameter.ButtonDropDown.Text");
            this.minDiameter.ButtonDropDown.Tooltip = resources.GetString("minDiameter.ButtonDropDown.Tooltip");
            this.minDiameter.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("minDiameter.ButtonFreeText.DisplayPosition")));
            this.minDiameter.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("minDiameter.ButtonFreeText.Image")));
            this.minDiameter.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.minDiameter.ButtonFreeText.Text = resources.GetString("minDiameter.ButtonFreeText.Text");
            this.minDiameter.ButtonFreeText.Tooltip = resources.GetString("minDiameter.ButtonFreeText.Tooltip");
            this.minDiameter.DisplayFormat = "0";
            this.minDiameter.Increment = 1D;
            this.minDiameter.MaxValue = 10000D;
            this.minDiameter.MinValue = 1D;
            this.minDiameter.Name = "minDiameter";
            this.minDiameter.ShowUpDown = true;
            this.minDiameter.Value = 70D;
            this.minDiameter.ValueChanged += new System.EventHandler(this.maxLength_ValueChanged);
            // 
            // maxDiameter
            // 
            resources.ApplyResources(this.maxDiameter, "maxDiameter");
            this.maxDiameter.AllowEmptyState = false;
            this.maxDiameter.BackgroundStyle.Class = "DateTimeInputBackground";
            this.maxDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.maxDiameter.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("maxDiameter.ButtonCalculator.DisplayPosition")));
            this.maxDiameter.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("maxDiameter.ButtonCalculator.Image")));
            this.maxDiameter.ButtonCalculator.Text = resources.GetString("maxDiameter.ButtonCalculator.Text");
            this.maxDiameter.ButtonCalculator.Tooltip = resources.GetString("maxDiameter.ButtonCalculator.Tooltip");
            this.maxDiameter.ButtonClear.DisplayPosition = ((int)(resources.GetObject("maxDiameter.ButtonClear.DisplayPosition")));
            this.maxDiameter.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("maxDiameter.ButtonClear.Image")));
            this.maxDiameter.ButtonClear.Text = resources.GetString("maxDiameter.ButtonClear.Text");
            this.maxDiameter.ButtonClear.Tooltip = resources.GetString("maxDiameter.ButtonClear.Tooltip");
            this.maxDiameter.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("maxDiameter.ButtonCustom.DisplayPosition")));
            this.maxDiameter.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("maxDiameter.ButtonCustom.Image")));
            this.maxDiameter.ButtonCustom.Text = resources.GetString("maxDiameter.ButtonCustom.Text");
            this.maxDiameter.ButtonCustom.Tooltip = resources.GetString("maxDiameter.ButtonCustom.Tooltip");
            this.maxDiameter.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("maxDiameter.ButtonCustom2.DisplayPosition")));
            this.maxDiameter.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("maxDiameter.ButtonCustom2.Image")));
            this.maxDiameter.ButtonCustom2.Text = resources.GetString("maxDiameter.ButtonCustom2.Text");
            this.maxDiameter.ButtonCustom2.Tooltip = resources.GetString("maxDiameter.ButtonCustom2.Tooltip");
            this.maxDiameter.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("maxDiameter.ButtonDropDown.DisplayPosition")));
            this.maxDiameter.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("maxDiameter.ButtonDropDown.Image")));
            this.maxDiameter.ButtonDropDown.Text = resources.GetString("maxDiameter.ButtonDropDown.Text");
            this.maxDiameter.ButtonDropDown.Tooltip = resources.GetString("maxDiameter.ButtonDropDown.Tooltip");
            this.maxDiameter.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("maxDiameter.ButtonFreeText.DisplayPosition")));
            this.maxDiameter.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("maxDiameter.ButtonFreeText.Image")));
            this.maxDiameter.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.maxDiameter.ButtonFreeText.Text = resources.GetString("maxDiameter.ButtonFreeText.Text");
            this.maxDiameter.ButtonFreeText.Tooltip = resources.GetString("maxDiameter.ButtonFreeText.Tooltip");
            this.maxDiameter.DisplayFormat = "0";
            this.maxDiameter.Increment = 1D;
            this.maxDiameter.MaxValue = 10000D;
            this.maxDiameter.MinValue = 1D;
            this.maxDiameter.Name = "maxDiameter";
            this.maxDiameter.ShowUpDown = true;
            this.maxDiameter.Value = 140D;
            this.maxDiameter.ValueChanged += new System.EventHandler(this.maxLength_ValueChanged);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // circularProgress1
            // 
            resources.ApplyResources(this.circularProgress1, "circularProgress1");
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // maxInclination
            // 
            resources.ApplyResources(this.maxInclination, "maxInclination");
            this.maxInclination.AllowEmptyState = false;
            this.maxInclination.BackgroundStyle.Class = "DateTimeInputBackground";
            this.maxInclination.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.maxInclination.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("maxInclination.ButtonCalculator.DisplayPosition")));
            this.maxInclination.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("maxInclination.ButtonCalculator.Image")));
            this.maxInclination.ButtonCalculator.Text = resources.GetString("maxInclination.ButtonCalculator.Text");
            this.maxInclination.ButtonCalculator.Tooltip = resources.GetString("maxInclination.ButtonCalculator.Tooltip");
            this.maxInclination.ButtonClear.DisplayPosition = ((int)(resources.GetObject("maxInclination.ButtonClear.DisplayPosition")));
            this.maxInclination.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("maxInclination.ButtonClear.Image")));
            this.maxInclination.ButtonClear.Text = resources.GetString("maxInclination.ButtonClear.Text");
            this.maxInclination.ButtonClear.Tooltip = resources.GetString("maxInclination.ButtonClear.Tooltip");
            this.maxInclination.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("maxInclination.ButtonCustom.DisplayPosition")));
            this.maxInclination.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("maxInclination.ButtonCustom.Image")));
            this.maxInclination.ButtonCustom.Text = resources.GetString("maxInclination.ButtonCustom.Text");
            this.maxInclination.ButtonCustom.Tooltip = resources.GetString("maxInclination.ButtonCustom.Tooltip");
            this.maxInclination.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("maxInclination.ButtonCustom2.DisplayPosition")));
            this.maxInclination.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("maxInclination.ButtonCustom2.Image")));
            this.maxInclination.ButtonCustom2.Text = resources.GetString("maxInclination.ButtonCustom2.Text");
            this.maxInclination.ButtonCustom2.Tooltip = resources.GetString("maxInclination.ButtonCustom2.Tooltip");
            this.maxInclination.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("maxInclination.ButtonDropDown.DisplayPosition")));
            this.maxInclination.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("maxInclination.ButtonDropDown.Image")));
            this.maxInclination.ButtonDropDown.Text = resources.GetString("maxInclination.ButtonDropDown.Text");
            this.maxInclination.ButtonDropDown.Tooltip = resources.GetString("maxInclination.ButtonDropDown.Tooltip");
            this.maxInclination.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("maxInclination.ButtonFreeText.DisplayPosition")));
            this.maxInclination.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("maxInclination.ButtonFreeText.Image")));
            this.maxInclination.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.maxInclination.ButtonFreeText.Text = resources.GetString("maxInclination.ButtonFreeText.Text");
            this.maxInclination.ButtonFreeText.Tooltip = resources.GetString("maxInclination.ButtonFreeText.Tooltip");
            this.maxInclination.DisplayFormat = "0";
            this.maxInclination.Increment = 1D;
            this.maxInclination.MaxValue = 89D;
            this.maxInclination.MinValue = 0D;
            this.maxInclination.Name = "maxInclination";
            this.maxInclination.ShowUpDown = true;
            this.maxInclination.Value = 10D;
            this.maxInclination.ValueChanged += new System.EventHandler(this.maxLength_ValueChanged);
            // 
            // minInclination
            // 
            resources.ApplyResources(this.minInclination, "minInclination");
            this.minInclination.AllowEmptyState = false;
            this.minInclination.BackgroundStyle.Class = "DateTimeInputBackground";
            this.minInclination.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.minInclination.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("minInclination.ButtonCalculator.DisplayPosition")));
            this.minInclination.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("minInclination.ButtonCalculator.Image")));
            this.minInclination.ButtonCalculator.Text = resources.GetString("minInclination.ButtonCalculator.Text");
            this.minInclination.ButtonCalculator.Tooltip = resources.GetString("minInclination.ButtonCalculator.Tooltip");
            this.minInclination.ButtonClear.DisplayPosition = ((int)(resources.GetObject("minInclination.ButtonClear.DisplayPosition")));
            this.minInclination.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("minInclination.ButtonClear.Image")));
            this.minInclination.ButtonClear.Text = resources.GetString("minInclination.ButtonClear.Text");
            this.minInclination.ButtonClear.Tooltip = resources.GetString("minInclination.ButtonClear.Tooltip");
            this.minInclination.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("minInclination.ButtonCustom.DisplayPosition")));
            this.minInclination.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("minInclination.ButtonCustom.Image")));
            this.minInclination.ButtonCustom.Text = resources.GetString("minInclination.ButtonCustom.Text");
            this.minInclination.ButtonCustom.Tooltip = resources.GetString("minInclination.ButtonCustom.Tooltip");
            this.minInclination.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("minInclination.ButtonCustom2.DisplayPosition")));
            this.minInclination.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("minInclination.ButtonCustom2.Image")));
            this.minInclination.ButtonCustom2.Text = resources.GetString("minInclination.ButtonCustom2.Text");
            this.minInclination.ButtonCustom2.Tooltip = resources.GetString("minInclination.ButtonCustom2.Tooltip");
            this.minInclination.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("minInclination.ButtonDropDown.DisplayPosition")));
            this.minInclination.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("minInclination.ButtonDropDown.Image")));
            this.minInclination.ButtonDropDown.Text = resources.GetString("minInclination.ButtonDropDown.Text");
            this.minInclination.ButtonDropDown.Tooltip = resources.GetString("minInclination.ButtonDropDown.Tooltip");
            this.minInclination.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("minInclination.ButtonFreeText.DisplayPosition")));
            this.minInclination.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("minInclination.ButtonFreeText.Image")));
            this.minInclination.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.minInclination.ButtonFreeText.Text = resources.GetString("minInclination.ButtonFreeText.Text");
            this.minInclination.ButtonFreeText.Tooltip = resources.GetString("minInclination.ButtonFreeText.Tooltip");
            this.minInclination.DisplayFormat = "0";
            this.minInclination.Increment = 1D;
            this.minInclination.MaxValue = 89D;
            this.minInclination.MinValue = 0D;
            this.minInclination.Name = "minInclination";
            this.minInclination.ShowUpDown = true;
            this.minInclination.ValueChanged += new System.EventHandler(this.maxLength_ValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.DimGray;
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.DimGray;
            this.label9.Name = "label9";
            // 
            // checkBoxInclination
            // 
            resources.ApplyResources(this.checkBoxInclination, "checkBoxInclination");
            this.checkBoxInclination.Name = "checkBoxInclination";
            this.checkBoxInclination.UseVisualStyleBackColor = true;
            this.checkBoxInclination.CheckedChanged += new System.EventHandler(this.checkBoxLength_CheckedChanged);
            // 
            // FilterHolesByGeometry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.maxInclination);
            this.Controls.Add(this.minInclination);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.checkBoxInclination);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.maxDiameter);
            this.Controls.Add(this.minDiameter);
            this.Controls.Add(this.maxStemming);
            this.Controls.Add(this.minStemming);
            this.Controls.Add(this.maxSubdrilling);
            this.Controls.Add(this.minSubdrilling);
            this.Controls.Add(this.maxLength);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.minLength);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkBoxDiameter);
            this.Controls.Add(this.checkBoxStemming);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.checkBoxSubdrilling);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBoxLength);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FilterHolesByGeometry";
            ((System.ComponentModel.ISupportInitialize)(this.minLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minSubdrilling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxSubdrilling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minStemming)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxStemming)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minDiameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDiameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxInclination)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minInclination)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxLength;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label28;
        private DevComponents.Editors.DoubleInput minLength;
        private DevComponents.Editors.DoubleInput maxLength;
        private System.Windows.Forms.CheckBox checkBoxSubdrilling;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevComponents.Editors.DoubleInput minSubdrilling;
        private DevComponents.Editors.DoubleInput maxSubdrilling;
        private System.Windows.Forms.CheckBox checkBoxStemming;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private DevComponents.Editors.DoubleInput minStemming;
        private DevComponents.Editors.DoubleInput maxStemming;
        private System.Windows.Forms.CheckBox checkBoxDiameter;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private DevComponents.Editors.DoubleInput minDiameter;
        private DevComponents.Editors.DoubleInput maxDiameter;
        private System.Windows.Forms.Button buttonOk;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private DevComponents.Editors.DoubleInput maxInclination;
        private DevComponents.Editors.DoubleInput minInclination;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBoxInclination;
    }
}
