namespace WinFormsGraphicsDevice.Controles.Add_Products
{
    partial class addDetonators
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(addDetonators));
            this.doubleInputDetonatorLength = new DevComponents.Editors.DoubleInput();
            this.label6 = new System.Windows.Forms.Label();
            this.integerInputDetonatorScatter = new DevComponents.Editors.IntegerInput();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.integerInputInholeDelay = new DevComponents.Editors.IntegerInput();
            this.label4 = new System.Windows.Forms.Label();
            this.integerInputSurfaceDelay = new DevComponents.Editors.IntegerInput();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxDetonatorName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.doubleInputDetonatorPrice = new DevComponents.Editors.DoubleInput();
            this.label18 = new System.Windows.Forms.Label();
            this.doubleInputDetonatorDescount = new DevComponents.Editors.DoubleInput();
            this.label36 = new System.Windows.Forms.Label();
            this.doubleInputGramature = new DevComponents.Editors.DoubleInput();
            this.labelGramature = new System.Windows.Forms.Label();
            this.comboBoxDetonatorType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.comboItem8 = new DevComponents.Editors.ComboItem();
            this.comboItem31 = new DevComponents.Editors.ComboItem();
            this.comboItem33 = new DevComponents.Editors.ComboItem();
            this.colorPickerButtonDetonator = new DevComponents.DotNetBar.ColorPickerButton();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDetonatorLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputDetonatorScatter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputInholeDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputSurfaceDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDetonatorPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDetonatorDescount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputGramature)).BeginInit();
            this.SuspendLayout();
            // 
            // doubleInputDetonatorLength
            // 
            resources.ApplyResources(this.doubleInputDetonatorLength, "doubleInputDetonatorLength");
            this.doubleInputDetonatorLength.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInputDetonatorLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputDetonatorLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.doubleInputDetonatorLength.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorLength.ButtonCalculator.DisplayPosition")));
            this.doubleInputDetonatorLength.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorLength.ButtonCalculator.Image")));
            this.doubleInputDetonatorLength.ButtonCalculator.Text = resources.GetString("doubleInputDetonatorLength.ButtonCalculator.Text");
            this.doubleInputDetonatorLength.ButtonCalculator.Tooltip = resources.GetString("doubleInputDetonatorLength.ButtonCalculator.Tooltip");
            // 
            // 
            // 
            this.doubleInputDetonatorLength.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorLength.ButtonClear.DisplayPosition")));
            this.doubleInputDetonatorLength.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorLength.ButtonClear.Image")));
            this.doubleInputDetonatorLength.ButtonClear.Text = resources.GetString("doubleInputDetonatorLength.ButtonClear.Text");
            this.doubleInputDetonatorLength.ButtonClear.Tooltip = resources.GetString("doubleInputDetonatorLength.ButtonClear.Tooltip");
            // 
            // 
            // 
            this.doubleInputDetonatorLength.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorLength.ButtonCustom.DisplayPosition")));
            this.doubleInputDetonatorLength.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorLength.ButtonCustom.Image")));
            this.doubleInputDetonatorLength.ButtonCustom.Text = resources.GetString("doubleInputDetonatorLength.ButtonCustom.Text");
            this.doubleInputDetonatorLength.ButtonCustom.Tooltip = resources.GetString("doubleInputDetonatorLength.ButtonCustom.Tooltip");
            // 
            // 
            // 
            this.doubleInputDetonatorLength.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorLength.ButtonCustom2.DisplayPosition")));
            this.doubleInputDetonatorLength.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorLength.ButtonCustom2.Image")));
            this.doubleInputDetonatorLength.ButtonCustom2.Text = resources.GetString("doubleInputDetonatorLength.ButtonCustom2.Text");
            this.doubleInputDetonatorLength.ButtonCustom2.Tooltip = resources.GetString("doubleInputDetonatorLength.ButtonCustom2.Tooltip");
            // 
            // 
            // 
            this.doubleInputDetonatorLength.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorLength.ButtonDropDown.DisplayPosition")));
            this.doubleInputDetonatorLength.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorLength.ButtonDropDown.Image")));
            this.doubleInputDetonatorLength.ButtonDropDown.Text = resources.GetString("doubleInputDetonatorLength.ButtonDropDown.Text");
            this.doubleInputDetonatorLength.ButtonDropDown.Tooltip = resources.GetString("doubleInputDetonatorLength.ButtonDropDown.Tooltip");
            // 
            // 
            // 
            this.doubleInputDetonatorLength.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorLength.ButtonFreeText.DisplayPosition")));
            this.doubleInputDetonatorLength.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorLength.ButtonFreeText.Image")));
            this.doubleInputDetonatorLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputDetonatorLength.ButtonFreeText.Text = resources.GetString("doubleInputDetonatorLength.ButtonFreeText.Text");
            this.doubleInputDetonatorLength.ButtonFreeText.Tooltip = resources.GetString("doubleInputDetonatorLength.ButtonFreeText.Tooltip");
            this.doubleInputDetonatorLength.Increment = 0.1D;
            this.doubleInputDetonatorLength.MaxValue = 10000D;
            this.doubleInputDetonatorLength.MinValue = 0.1D;
            this.doubleInputDetonatorLength.Name = "doubleInputDetonatorLength";
            this.doubleInputDetonatorLength.ShowUpDown = true;
            this.doubleInputDetonatorLength.Value = 6D;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // integerInputDetonatorScatter
            // 
            resources.ApplyResources(this.integerInputDetonatorScatter, "integerInputDetonatorScatter");
            this.integerInputDetonatorScatter.AllowEmptyState = false;
            // 
            // 
            // 
            this.integerInputDetonatorScatter.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputDetonatorScatter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.integerInputDetonatorScatter.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("integerInputDetonatorScatter.ButtonCalculator.DisplayPosition")));
            this.integerInputDetonatorScatter.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("integerInputDetonatorScatter.ButtonCalculator.Image")));
            this.integerInputDetonatorScatter.ButtonCalculator.Text = resources.GetString("integerInputDetonatorScatter.ButtonCalculator.Text");
            this.integerInputDetonatorScatter.ButtonCalculator.Tooltip = resources.GetString("integerInputDetonatorScatter.ButtonCalculator.Tooltip");
            // 
            // 
            // 
            this.integerInputDetonatorScatter.ButtonClear.DisplayPosition = ((int)(resources.GetObject("integerInputDetonatorScatter.ButtonClear.DisplayPosition")));
            this.integerInputDetonatorScatter.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("integerInputDetonatorScatter.ButtonClear.Image")));
            this.integerInputDetonatorScatter.ButtonClear.Text = resources.GetString("integerInputDetonatorScatter.ButtonClear.Text");
            this.integerInputDetonatorScatter.ButtonClear.Tooltip = resources.GetString("integerInputDetonatorScatter.ButtonClear.Tooltip");
            // 
            // 
            // 
            this.integerInputDetonatorScatter.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("integerInputDetonatorScatter.ButtonCustom.DisplayPosition")));
            this.integerInputDetonatorScatter.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("integerInputDetonatorScatter.ButtonCustom.Image")));
            this.integerInputDetonatorScatter.ButtonCustom.Text = resources.GetString("integerInputDetonatorScatter.ButtonCustom.Text");
            this.integerInputDetonatorScatter.ButtonCustom.Tooltip = resources.GetString("integerInputDetonatorScatter.ButtonCustom.Tooltip");
            // 
            // 
            // 
            this.integerInputDetonatorScatter.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("integerInputDetonatorScatter.ButtonCustom2.DisplayPosition")));
            this.integerInputDetonatorScatter.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("integerInputDetonatorScatter.ButtonCustom2.Image")));
            this.integerInputDetonatorScatter.ButtonCustom2.Text = resources.GetString("integerInputDetonatorScatter.ButtonCustom2.Text");
            this.integerInputDetonatorScatter.ButtonCustom2.Tooltip = resources.GetString("integerInputDetonatorScatter.ButtonCustom2.Tooltip");
            // 
            // 
            // 
            this.integerInputDetonatorScatter.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("integerInputDetonatorScatter.ButtonDropDown.DisplayPosition")));
            this.integerInputDetonatorScatter.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("integerInputDetonatorScatter.ButtonDropDown.Image")));
            this.integerInputDetonatorScatter.ButtonDropDown.Text = resources.GetString("integerInputDetonatorScatter.ButtonDropDown.Text");
            this.integerInputDetonatorScatter.ButtonDropDown.Tooltip = resources.GetString("integerInputDetonatorScatter.ButtonDropDown.Tooltip");
            // 
            // 
            // 
            this.integerInputDetonatorScatter.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("integerInputDetonatorScatter.ButtonFreeText.DisplayPosition")));
            this.integerInputDetonatorScatter.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("integerInputDetonatorScatter.ButtonFreeText.Image")));
            this.integerInputDetonatorScatter.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputDetonatorScatter.ButtonFreeText.Text = resources.GetString("integerInputDetonatorScatter.ButtonFreeText.Text");
            this.integerInputDetonatorScatter.ButtonFreeText.Tooltip = resources.GetString("integerInputDetonatorScatter.ButtonFreeText.Tooltip");
            this.integerInputDetonatorScatter.MaxValue = 100;
            this.integerInputDetonatorScatter.MinValue = 0;
            this.integerInputDetonatorScatter.Name = "integerInputDetonatorScatter";
            this.integerInputDetonatorScatter.ShowUpDown = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // integerInputInholeDelay
            // 
            resources.ApplyResources(this.integerInputInholeDelay, "integerInputInholeDelay");
            this.integerInputInholeDelay.AllowEmptyState = false;
            // 
            // 
            // 
            this.integerInputInholeDelay.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputInholeDelay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.integerInputInholeDelay.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("integerInputInholeDelay.ButtonCalculator.DisplayPosition")));
            this.integerInputInholeDelay.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("integerInputInholeDelay.ButtonCalculator.Image")));
            this.integerInputInholeDelay.ButtonCalculator.Text = resources.GetString("integerInputInholeDelay.ButtonCalculator.Text");
            this.integerInputInholeDelay.ButtonCalculator.Tooltip = resources.GetString("integerInputInholeDelay.ButtonCalculator.Tooltip");
            // 
            // 
            // 
            this.integerInputInholeDelay.ButtonClear.DisplayPosition = ((int)(resources.GetObject("integerInputInholeDelay.ButtonClear.DisplayPosition")));
            this.integerInputInholeDelay.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("integerInputInholeDelay.ButtonClear.Image")));
            this.integerInputInholeDelay.ButtonClear.Text = resources.GetString("integerInputInholeDelay.ButtonClear.Text");
            this.integerInputInholeDelay.ButtonClear.Tooltip = resources.GetString("integerInputInholeDelay.ButtonClear.Tooltip");
            // 
            // 
            // 
            this.integerInputInholeDelay.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("integerInputInholeDelay.ButtonCustom.DisplayPosition")));
            this.integerInputInholeDelay.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("integerInputInholeDelay.ButtonCustom.Image")));
            this.integerInputInholeDelay.ButtonCustom.Text = resources.GetString("integerInputInholeDelay.ButtonCustom.Text");
            this.integerInputInholeDelay.ButtonCustom.Tooltip = resources.GetString("integerInputInholeDelay.ButtonCustom.Tooltip");
            // 
            // 
            // 
            this.integerInputInholeDelay.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("integerInputInholeDelay.ButtonCustom2.DisplayPosition")));
            this.integerInputInholeDelay.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("integerInputInholeDelay.ButtonCustom2.Image")));
            this.integerInputInholeDelay.ButtonCustom2.Text = resources.GetString("integerInputInholeDelay.ButtonCustom2.Text");
            this.integerInputInholeDelay.ButtonCustom2.Tooltip = resources.GetString("integerInputInholeDelay.ButtonCustom2.Tooltip");
            // 
            // 
            // 
            this.integerInputInholeDelay.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("integerInputInholeDelay.ButtonDropDown.DisplayPosition")));
            this.integerInputInholeDelay.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("integerInputInholeDelay.ButtonDropDown.Image")));
            this.integerInputInholeDelay.ButtonDropDown.Text = resources.GetString("integerInputInholeDelay.ButtonDropDown.Text");
            this.integerInputInholeDelay.ButtonDropDown.Tooltip = resources.GetString("integerInputInholeDelay.ButtonDropDown.Tooltip");
            // 
            // 
            // 
            this.integerInputInholeDelay.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("integerInputInholeDelay.ButtonFreeText.DisplayPosition")));
            this.integerInputInholeDelay.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("integerInputInholeDelay.ButtonFreeText.Image")));
            this.integerInputInholeDelay.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputInholeDelay.ButtonFreeText.Text = resources.GetString("integerInputInholeDelay.ButtonFreeText.Text");
            this.integerInputInholeDelay.ButtonFreeText.Tooltip = resources.GetString("integerInputInholeDelay.ButtonFreeText.Tooltip");
            this.integerInputInholeDelay.MaxValue = 10000;
            this.integerInputInholeDelay.MinValue = 0;
            this.integerInputInholeDelay.Name = "integerInputInholeDelay";
            this.integerInputInholeDelay.ShowUpDown = true;
            this.integerInputInholeDelay.Value = 500;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // integerInputSurfaceDelay
            // 
            resources.ApplyResources(this.integerInputSurfaceDelay, "integerInputSurfaceDelay");
            this.integerInputSurfaceDelay.AllowEmptyState = false;
            // 
            // 
            // 
            this.integerInputSurfaceDelay.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputSurfaceDelay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.integerInputSurfaceDelay.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("integerInputSurfaceDelay.ButtonCalculator.DisplayPosition")));
            this.integerInputSurfaceDelay.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("integerInputSurfaceDelay.ButtonCalculator.Image")));
            this.integerInputSurfaceDelay.ButtonCalculator.Text = resources.GetString("integerInputSurfaceDelay.ButtonCalculator.Text");
            this.integerInputSurfaceDelay.ButtonCalculator.Tooltip = resources.GetString("integerInputSurfaceDelay.ButtonCalculator.Tooltip");
            // 
            // 
            // 
            this.integerInputSurfaceDelay.ButtonClear.DisplayPosition = ((int)(resources.GetObject("integerInputSurfaceDelay.ButtonClear.DisplayPosition")));
            this.integerInputSurfaceDelay.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("integerInputSurfaceDelay.ButtonClear.Image")));
            this.integerInputSurfaceDelay.ButtonClear.Text = resources.GetString("integerInputSurfaceDelay.ButtonClear.Text");
            this.integerInputSurfaceDelay.ButtonClear.Tooltip = resources.GetString("integerInputSurfaceDelay.ButtonClear.Tooltip");
            // 
            // 
            // 
            this.integerInputSurfaceDelay.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("integerInputSurfaceDelay.ButtonCustom.DisplayPosition")));
            this.integerInputSurfaceDelay.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("integerInputSurfaceDelay.ButtonCustom.Image")));
            this.integerInputSurfaceDelay.ButtonCustom.Text = resources.GetString("integerInputSurfaceDelay.ButtonCustom.Text");
            this.integerInputSurfaceDelay.ButtonCustom.Tooltip = resources.GetString("integerInputSurfaceDelay.ButtonCustom.Tooltip");
            // 
            // 
            // 
            this.integerInputSurfaceDelay.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("integerInputSurfaceDelay.ButtonCustom2.DisplayPosition")));
            this.integerInputSurfaceDelay.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("integerInputSurfaceDelay.ButtonCustom2.Image")));
            this.integerInputSurfaceDelay.ButtonCustom2.Text = resources.GetString("integerInputSurfaceDelay.ButtonCustom2.Text");
            this.integerInputSurfaceDelay.ButtonCustom2.Tooltip = resources.GetString("integerInputSurfaceDelay.ButtonCustom2.Tooltip");
            // 
            // 
            // 
            this.integerInputSurfaceDelay.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("integerInputSurfaceDelay.ButtonDropDown.DisplayPosition")));
            this.integerInputSurfaceDelay.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("integerInputSurfaceDelay.ButtonDropDown.Image")));
            this.integerInputSurfaceDelay.ButtonDropDown.Text = resources.GetString("integerInputSurfaceDelay.ButtonDropDown.Text");
            this.integerInputSurfaceDelay.ButtonDropDown.Tooltip = resources.GetString("integerInputSurfaceDelay.ButtonDropDown.Tooltip");
            // 
            // 
            // 
            this.integerInputSurfaceDelay.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("integerInputSurfaceDelay.ButtonFreeText.DisplayPosition")));
            this.integerInputSurfaceDelay.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("integerInputSurfaceDelay.ButtonFreeText.Image")));
            this.integerInputSurfaceDelay.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputSurfaceDelay.ButtonFreeText.Text = resources.GetString("integerInputSurfaceDelay.ButtonFreeText.Text");
            this.integerInputSurfaceDelay.ButtonFreeText.Tooltip = resources.GetString("integerInputSurfaceDelay.ButtonFreeText.Tooltip");
            this.integerInputSurfaceDelay.MaxValue = 10000;
            this.integerInputSurfaceDelay.MinValue = 0;
            this.integerInputSurfaceDelay.Name = "integerInputSurfaceDelay";
            this.integerInputSurfaceDelay.ShowUpDown = true;
            this.integerInputSurfaceDelay.Value = 25;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBoxDetonatorName
            // 
            resources.ApplyResources(this.textBoxDetonatorName, "textBoxDetonatorName");
            this.textBoxDetonatorName.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textBoxDetonatorName.Border.Class = "TextBoxBorder";
            this.textBoxDetonatorName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxDetonatorName.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxDetonatorName.ButtonCustom.DisplayPosition")));
            this.textBoxDetonatorName.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxDetonatorName.ButtonCustom.Image")));
            this.textBoxDetonatorName.ButtonCustom.Text = resources.GetString("textBoxDetonatorName.ButtonCustom.Text");
            this.textBoxDetonatorName.ButtonCustom.Tooltip = resources.GetString("textBoxDetonatorName.ButtonCustom.Tooltip");
            // 
            // 
            // 
            this.textBoxDetonatorName.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxDetonatorName.ButtonCustom2.DisplayPosition")));
            this.textBoxDetonatorName.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxDetonatorName.ButtonCustom2.Image")));
            this.textBoxDetonatorName.ButtonCustom2.Text = resources.GetString("textBoxDetonatorName.ButtonCustom2.Text");
            this.textBoxDetonatorName.ButtonCustom2.Tooltip = resources.GetString("textBoxDetonatorName.ButtonCustom2.Tooltip");
            this.textBoxDetonatorName.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxDetonatorName.ForeColor = System.Drawing.Color.Black;
            this.textBoxDetonatorName.Name = "textBoxDetonatorName";
            this.textBoxDetonatorName.PreventEnterBeep = true;
            this.textBoxDetonatorName.TextChanged += new System.EventHandler(this.textBoxDetonatorName_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            resources.ApplyResources(this.buttonCancelate, "buttonCancelate");
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // doubleInputDetonatorPrice
            // 
            resources.ApplyResources(this.doubleInputDetonatorPrice, "doubleInputDetonatorPrice");
            this.doubleInputDetonatorPrice.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInputDetonatorPrice.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputDetonatorPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.doubleInputDetonatorPrice.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorPrice.ButtonCalculator.DisplayPosition")));
            this.doubleInputDetonatorPrice.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorPrice.ButtonCalculator.Image")));
            this.doubleInputDetonatorPrice.ButtonCalculator.Text = resources.GetString("doubleInputDetonatorPrice.ButtonCalculator.Text");
            this.doubleInputDetonatorPrice.ButtonCalculator.Tooltip = resources.GetString("doubleInputDetonatorPrice.ButtonCalculator.Tooltip");
            // 
            // 
            // 
            this.doubleInputDetonatorPrice.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorPrice.ButtonClear.DisplayPosition")));
            this.doubleInputDetonatorPrice.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorPrice.ButtonClear.Image")));
            this.doubleInputDetonatorPrice.ButtonClear.Text = resources.GetString("doubleInputDetonatorPrice.ButtonClear.Text");
            this.doubleInputDetonatorPrice.ButtonClear.Tooltip = resources.GetString("doubleInputDetonatorPrice.ButtonClear.Tooltip");
            // 
            // 
            // 
            this.doubleInputDetonatorPrice.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorPrice.ButtonCustom.DisplayPosition")));
            this.doubleInputDetonatorPrice.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorPrice.ButtonCustom.Image")));
            this.doubleInputDetonatorPrice.ButtonCustom.Text = resources.GetString("doubleInputDetonatorPrice.ButtonCustom.Text");
            this.doubleInputDetonatorPrice.ButtonCustom.Tooltip = resources.GetString("doubleInputDetonatorPrice.ButtonCustom.Tooltip");
            // 
            // 
            // 
            this.doubleInputDetonatorPrice.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorPrice.ButtonCustom2.DisplayPosition")));
            this.doubleInputDetonatorPrice.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorPrice.ButtonCustom2.Image")));
            this.doubleInputDetonatorPrice.ButtonCustom2.Text = resources.GetString("doubleInputDetonatorPrice.ButtonCustom2.Text");
            this.doubleInputDetonatorPrice.ButtonCustom2.Tooltip = resources.GetString("doubleInputDetonatorPrice.ButtonCustom2.Tooltip");
            // 
            // 
            // 
            this.doubleInputDetonatorPrice.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorPrice.ButtonDropDown.DisplayPosition")));
            this.doubleInputDetonatorPrice.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorPrice.ButtonDropDown.Image")));
            this.doubleInputDetonatorPrice.ButtonDropDown.Text = resources.GetString("doubleInputDetonatorPrice.ButtonDropDown.Text");
            this.doubleInputDetonatorPrice.ButtonDropDown.Tooltip = resources.GetString("doubleInputDetonatorPrice.ButtonDropDown.Tooltip");
            // 
            // 
            // 
            this.doubleInputDetonatorPrice.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorPrice.ButtonFreeText.DisplayPosition")));
            this.doubleInputDetonatorPrice.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorPrice.ButtonFreeText.Image")));
            this.doubleInputDetonatorPrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputDetonatorPrice.ButtonFreeText.Text = resources.GetString("doubleInputDetonatorPrice.ButtonFreeText.Text");
            this.doubleInputDetonatorPrice.ButtonFreeText.Tooltip = resources.GetString("doubleInputDetonatorPrice.ButtonFreeText.Tooltip");
            this.doubleInputDetonatorPrice.Increment = 0.1D;
            this.doubleInputDetonatorPrice.MinValue = 0D;
            this.doubleInputDetonatorPrice.Name = "doubleInputDetonatorPrice";
            this.doubleInputDetonatorPrice.ShowUpDown = true;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // doubleInputDetonatorDescount
            // 
            resources.ApplyResources(this.doubleInputDetonatorDescount, "doubleInputDetonatorDescount");
            this.doubleInputDetonatorDescount.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInputDetonatorDescount.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputDetonatorDescount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.doubleInputDetonatorDescount.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorDescount.ButtonCalculator.DisplayPosition")));
            this.doubleInputDetonatorDescount.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorDescount.ButtonCalculator.Image")));
            this.doubleInputDetonatorDescount.ButtonCalculator.Text = resources.GetString("doubleInputDetonatorDescount.ButtonCalculator.Text");
            this.doubleInputDetonatorDescount.ButtonCalculator.Tooltip = resources.GetString("doubleInputDetonatorDescount.ButtonCalculator.Tooltip");
            // 
            // 
            // 
            this.doubleInputDetonatorDescount.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorDescount.ButtonClear.DisplayPosition")));
            this.doubleInputDetonatorDescount.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorDescount.ButtonClear.Image")));
            this.doubleInputDetonatorDescount.ButtonClear.Text = resources.GetString("doubleInputDetonatorDescount.ButtonClear.Text");
            this.doubleInputDetonatorDescount.ButtonClear.Tooltip = resources.GetString("doubleInputDetonatorDescount.ButtonClear.Tooltip");
            // 
            // 
            // 
            this.doubleInputDetonatorDescount.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorDescount.ButtonCustom.DisplayPosition")));
            this.doubleInputDetonatorDescount.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorDescount.ButtonCustom.Image")));
            this.doubleInputDetonatorDescount.ButtonCustom.Text = resources.GetString("doubleInputDetonatorDescount.ButtonCustom.Text");
            this.doubleInputDetonatorDescount.ButtonCustom.Tooltip = resources.GetString("doubleInputDetonatorDescount.ButtonCustom.Tooltip");
            // 
            // 
            // 
            this.doubleInputDetonatorDescount.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorDescount.ButtonCustom2.DisplayPosition")));
            this.doubleInputDetonatorDescount.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorDescount.ButtonCustom2.Image")));
            this.doubleInputDetonatorDescount.ButtonCustom2.Text = resources.GetString("doubleInputDetonatorDescount.ButtonCustom2.Text");
            this.doubleInputDetonatorDescount.ButtonCustom2.Tooltip = resources.GetString("doubleInputDetonatorDescount.ButtonCustom2.Tooltip");
            // 
            // 
            // 
            this.doubleInputDetonatorDescount.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorDescount.ButtonDropDown.DisplayPosition")));
            this.doubleInputDetonatorDescount.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorDescount.ButtonDropDown.Image")));
            this.doubleInputDetonatorDescount.ButtonDropDown.Text = resources.GetString("doubleInputDetonatorDescount.ButtonDropDown.Text");
            this.doubleInputDetonatorDescount.ButtonDropDown.Tooltip = resources.GetString("doubleInputDetonatorDescount.ButtonDropDown.Tooltip");
            // 
            // 
            // 
            this.doubleInputDetonatorDescount.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputDetonatorDescount.ButtonFreeText.DisplayPosition")));
            this.doubleInputDetonatorDescount.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDetonatorDescount.ButtonFreeText.Image")));
            this.doubleInputDetonatorDescount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputDetonatorDescount.ButtonFreeText.Text = resources.GetString("doubleInputDetonatorDescount.ButtonFreeText.Text");
            this.doubleInputDetonatorDescount.ButtonFreeText.Tooltip = resources.GetString("doubleInputDetonatorDescount.ButtonFreeText.Tooltip");
            this.doubleInputDetonatorDescount.DisplayFormat = "0.0";
            this.doubleInputDetonatorDescount.Increment = 0.1D;
            this.doubleInputDetonatorDescount.MaxValue = 100D;
            this.doubleInputDetonatorDescount.MinValue = 0D;
            this.doubleInputDetonatorDescount.Name = "doubleInputDetonatorDescount";
            this.doubleInputDetonatorDescount.ShowUpDown = true;
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // doubleInputGramature
            // 
            resources.ApplyResources(this.doubleInputGramature, "doubleInputGramature");
            this.doubleInputGramature.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInputGramature.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputGramature.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.doubleInputGramature.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputGramature.ButtonCalculator.DisplayPosition")));
            this.doubleInputGramature.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputGramature.ButtonCalculator.Image")));
            this.doubleInputGramature.ButtonCalculator.Text = resources.GetString("doubleInputGramature.ButtonCalculator.Text");
            this.doubleInputGramature.ButtonCalculator.Tooltip = resources.GetString("doubleInputGramature.ButtonCalculator.Tooltip");
            // 
            // 
            // 
            this.doubleInputGramature.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputGramature.ButtonClear.DisplayPosition")));
            this.doubleInputGramature.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputGramature.ButtonClear.Image")));
            this.doubleInputGramature.ButtonClear.Text = resources.GetString("doubleInputGramature.ButtonClear.Text");
            this.doubleInputGramature.ButtonClear.Tooltip = resources.GetString("doubleInputGramature.ButtonClear.Tooltip");
            // 
            // 
            // 
            this.doubleInputGramature.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputGramature.ButtonCustom.DisplayPosition")));
            this.doubleInputGramature.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputGramature.ButtonCustom.Image")));
            this.doubleInputGramature.ButtonCustom.Text = resources.GetString("doubleInputGramature.ButtonCustom.Text");
            this.doubleInputGramature.ButtonCustom.Tooltip = resources.GetString("doubleInputGramature.ButtonCustom.Tooltip");
            // 
            // 
            // 
            this.doubleInputGramature.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputGramature.ButtonCustom2.DisplayPosition")));
            this.doubleInputGramature.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputGramature.ButtonCustom2.Image")));
            this.doubleInputGramature.ButtonCustom2.Text = resources.GetString("doubleInputGramature.ButtonCustom2.Text");
            this.doubleInputGramature.ButtonCustom2.Tooltip = resources.GetString("doubleInputGramature.ButtonCustom2.Tooltip");
            // 
            // 
            // 
            this.doubleInputGramature.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputGramature.ButtonDropDown.DisplayPosition")));
            this.doubleInputGramature.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputGramature.ButtonDropDown.Image")));
            this.doubleInputGramature.ButtonDropDown.Text = resources.GetString("doubleInputGramature.ButtonDropDown.Text");
            this.doubleInputGramature.ButtonDropDown.Tooltip = resources.GetString("doubleInputGramature.ButtonDropDown.Tooltip");
            // 
            // 
            // 
            this.doubleInputGramature.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputGramature.ButtonFreeText.DisplayPosition")));
            this.doubleInputGramature.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputGramature.ButtonFreeText.Image")));
            this.doubleInputGramature.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputGramature.ButtonFreeText.Text = resources.GetString("doubleInputGramature.ButtonFreeText.Text");
            this.doubleInputGramature.ButtonFreeText.Tooltip = resources.GetString("doubleInputGramature.ButtonFreeText.Tooltip");
            this.doubleInputGramature.DisplayFormat = "0";
            this.doubleInputGramature.Increment = 1D;
            this.doubleInputGramature.MaxValue = 10000D;
            this.doubleInputGramature.MinValue = 0D;
            this.doubleInputGramature.Name = "doubleInputGramature";
            this.doubleInputGramature.ShowUpDown = true;
            // 
            // labelGramature
            // 
            resources.ApplyResources(this.labelGramature, "labelGramature");
            this.labelGramature.Name = "labelGramature";
            // 
            // comboBoxDetonatorType
            // 
            resources.ApplyResources(this.comboBoxDetonatorType, "comboBoxDetonatorType");
            this.comboBoxDetonatorType.DisplayMember = "Text";
            this.comboBoxDetonatorType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxDetonatorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDetonatorType.ForeColor = System.Drawing.Color.Black;
            this.comboBoxDetonatorType.FormattingEnabled = true;
            this.comboBoxDetonatorType.Items.AddRange(new object[] {
            this.comboItem6,
            this.comboItem7,
            this.comboItem8,
            this.comboItem31,
            this.comboItem33});
            this.comboBoxDetonatorType.Name = "comboBoxDetonatorType";
            this.comboBoxDetonatorType.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.comboBoxDetonatorType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDetonatorType_SelectedIndexChanged);
            // 
            // comboItem6
            // 
            resources.ApplyResources(this.comboItem6, "comboItem6");
            // 
            // comboItem7
            // 
            resources.ApplyResources(this.comboItem7, "comboItem7");
            // 
            // comboItem8
            // 
            resources.ApplyResources(this.comboItem8, "comboItem8");
            // 
            // comboItem31
            // 
            resources.ApplyResources(this.comboItem31, "comboItem31");
            // 
            // comboItem33
            // 
            resources.ApplyResources(this.comboItem33, "comboItem33");
            // 
            // colorPickerButtonDetonator
            // 
            this.colorPickerButtonDetonator.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButtonDetonator.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.colorPickerButtonDetonator, "colorPickerButtonDetonator");
            this.colorPickerButtonDetonator.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonDetonator.Image")));
            this.colorPickerButtonDetonator.Name = "colorPickerButtonDetonator";
            this.colorPickerButtonDetonator.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButtonDetonator.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // addDetonators
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.Controls.Add(this.comboBoxDetonatorType);
            this.Controls.Add(this.doubleInputGramature);
            this.Controls.Add(this.labelGramature);
            this.Controls.Add(this.doubleInputDetonatorDescount);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.doubleInputDetonatorPrice);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Controls.Add(this.doubleInputDetonatorLength);
            this.Controls.Add(this.colorPickerButtonDetonator);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.integerInputDetonatorScatter);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.integerInputInholeDelay);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.integerInputSurfaceDelay);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxDetonatorName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "addDetonators";
            this.Load += new System.EventHandler(this.addDetonators_Load);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDetonatorLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputDetonatorScatter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputInholeDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputSurfaceDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDetonatorPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDetonatorDescount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputGramature)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.Editors.DoubleInput doubleInputDetonatorLength;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButtonDetonator;
        private System.Windows.Forms.Label label6;
        private DevComponents.Editors.IntegerInput integerInputDetonatorScatter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private DevComponents.Editors.IntegerInput integerInputInholeDelay;
        private System.Windows.Forms.Label label4;
        private DevComponents.Editors.IntegerInput integerInputSurfaceDelay;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxDetonatorName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private DevComponents.Editors.DoubleInput doubleInputDetonatorPrice;
        private System.Windows.Forms.Label label18;
        private DevComponents.Editors.DoubleInput doubleInputDetonatorDescount;
        private System.Windows.Forms.Label label36;
        private DevComponents.Editors.DoubleInput doubleInputGramature;
        private System.Windows.Forms.Label labelGramature;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxDetonatorType;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.Editors.ComboItem comboItem7;
        private DevComponents.Editors.ComboItem comboItem8;
        private DevComponents.Editors.ComboItem comboItem31;
        private DevComponents.Editors.ComboItem comboItem33;
    }
}
