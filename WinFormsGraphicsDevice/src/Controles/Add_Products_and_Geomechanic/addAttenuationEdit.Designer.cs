namespace WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic
{
    partial class addAttenuationEdit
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

        #region Código gerado pelo Designer de Componentes

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(addAttenuationEdit));
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.doubleInputBeta = new DevComponents.Editors.DoubleInput();
            this.label33 = new System.Windows.Forms.Label();
            this.doubleInputAlpha = new DevComponents.Editors.DoubleInput();
            this.label32 = new System.Windows.Forms.Label();
            this.doubleInputK = new DevComponents.Editors.DoubleInput();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBeta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputAlpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputK)).BeginInit();
            this.SuspendLayout();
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
            // doubleInputBeta
            // 
            resources.ApplyResources(this.doubleInputBeta, "doubleInputBeta");
            this.doubleInputBeta.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInputBeta.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputBeta.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputBeta.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputBeta.ButtonCalculator.DisplayPosition")));
            this.doubleInputBeta.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBeta.ButtonCalculator.Image")));
            this.doubleInputBeta.ButtonCalculator.Text = resources.GetString("doubleInputBeta.ButtonCalculator.Text");
            this.doubleInputBeta.ButtonCalculator.Tooltip = resources.GetString("doubleInputBeta.ButtonCalculator.Tooltip");
            this.doubleInputBeta.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputBeta.ButtonClear.DisplayPosition")));
            this.doubleInputBeta.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBeta.ButtonClear.Image")));
            this.doubleInputBeta.ButtonClear.Text = resources.GetString("doubleInputBeta.ButtonClear.Text");
            this.doubleInputBeta.ButtonClear.Tooltip = resources.GetString("doubleInputBeta.ButtonClear.Tooltip");
            this.doubleInputBeta.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputBeta.ButtonCustom.DisplayPosition")));
            this.doubleInputBeta.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBeta.ButtonCustom.Image")));
            this.doubleInputBeta.ButtonCustom.Text = resources.GetString("doubleInputBeta.ButtonCustom.Text");
            this.doubleInputBeta.ButtonCustom.Tooltip = resources.GetString("doubleInputBeta.ButtonCustom.Tooltip");
            this.doubleInputBeta.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputBeta.ButtonCustom2.DisplayPosition")));
            this.doubleInputBeta.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBeta.ButtonCustom2.Image")));
            this.doubleInputBeta.ButtonCustom2.Text = resources.GetString("doubleInputBeta.ButtonCustom2.Text");
            this.doubleInputBeta.ButtonCustom2.Tooltip = resources.GetString("doubleInputBeta.ButtonCustom2.Tooltip");
            this.doubleInputBeta.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputBeta.ButtonDropDown.DisplayPosition")));
            this.doubleInputBeta.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBeta.ButtonDropDown.Image")));
            this.doubleInputBeta.ButtonDropDown.Text = resources.GetString("doubleInputBeta.ButtonDropDown.Text");
            this.doubleInputBeta.ButtonDropDown.Tooltip = resources.GetString("doubleInputBeta.ButtonDropDown.Tooltip");
            this.doubleInputBeta.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputBeta.ButtonFreeText.DisplayPosition")));
            this.doubleInputBeta.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBeta.ButtonFreeText.Image")));
            this.doubleInputBeta.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputBeta.ButtonFreeText.Text = resources.GetString("doubleInputBeta.ButtonFreeText.Text");
            this.doubleInputBeta.ButtonFreeText.Tooltip = resources.GetString("doubleInputBeta.ButtonFreeText.Tooltip");
            this.doubleInputBeta.DisplayFormat = "0.000";
            this.doubleInputBeta.Increment = 1D;
            this.doubleInputBeta.MaxValue = -0.001D;
            this.doubleInputBeta.MinValue = -10000D;
            this.doubleInputBeta.Name = "doubleInputBeta";
            this.doubleInputBeta.ShowUpDown = true;
            this.doubleInputBeta.Value = -1.6D;
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // doubleInputAlpha
            // 
            resources.ApplyResources(this.doubleInputAlpha, "doubleInputAlpha");
            this.doubleInputAlpha.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInputAlpha.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputAlpha.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputAlpha.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputAlpha.ButtonCalculator.DisplayPosition")));
            this.doubleInputAlpha.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAlpha.ButtonCalculator.Image")));
            this.doubleInputAlpha.ButtonCalculator.Text = resources.GetString("doubleInputAlpha.ButtonCalculator.Text");
            this.doubleInputAlpha.ButtonCalculator.Tooltip = resources.GetString("doubleInputAlpha.ButtonCalculator.Tooltip");
            this.doubleInputAlpha.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputAlpha.ButtonClear.DisplayPosition")));
            this.doubleInputAlpha.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAlpha.ButtonClear.Image")));
            this.doubleInputAlpha.ButtonClear.Text = resources.GetString("doubleInputAlpha.ButtonClear.Text");
            this.doubleInputAlpha.ButtonClear.Tooltip = resources.GetString("doubleInputAlpha.ButtonClear.Tooltip");
            this.doubleInputAlpha.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputAlpha.ButtonCustom.DisplayPosition")));
            this.doubleInputAlpha.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAlpha.ButtonCustom.Image")));
            this.doubleInputAlpha.ButtonCustom.Text = resources.GetString("doubleInputAlpha.ButtonCustom.Text");
            this.doubleInputAlpha.ButtonCustom.Tooltip = resources.GetString("doubleInputAlpha.ButtonCustom.Tooltip");
            this.doubleInputAlpha.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputAlpha.ButtonCustom2.DisplayPosition")));
            this.doubleInputAlpha.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAlpha.ButtonCustom2.Image")));
            this.doubleInputAlpha.ButtonCustom2.Text = resources.GetString("doubleInputAlpha.ButtonCustom2.Text");
            this.doubleInputAlpha.ButtonCustom2.Tooltip = resources.GetString("doubleInputAlpha.ButtonCustom2.Tooltip");
            this.doubleInputAlpha.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputAlpha.ButtonDropDown.DisplayPosition")));
            this.doubleInputAlpha.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAlpha.ButtonDropDown.Image")));
            this.doubleInputAlpha.ButtonDropDown.Text = resources.GetString("doubleInputAlpha.ButtonDropDown.Text");
            this.doubleInputAlpha.ButtonDropDown.Tooltip = resources.GetString("doubleInputAlpha.ButtonDropDown.Tooltip");
            this.doubleInputAlpha.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputAlpha.ButtonFreeText.DisplayPosition")));
            this.doubleInputAlpha.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAlpha.ButtonFreeText.Image")));
            this.doubleInputAlpha.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputAlpha.ButtonFreeText.Text = resources.GetString("doubleInputAlpha.ButtonFreeText.Text");
            this.doubleInputAlpha.ButtonFreeText.Tooltip = resources.GetString("doubleInputAlpha.ButtonFreeText.Tooltip");
            this.doubleInputAlpha.DisplayFormat = "0.000";
            this.doubleInputAlpha.Increment = 1D;
            this.doubleInputAlpha.MaxValue = 10D;
            this.doubleInputAlpha.MinValue = 0.001D;
            this.doubleInputAlpha.Name = "doubleInputAlpha";
            this.doubleInputAlpha.ShowUpDown = true;
            this.doubleInputAlpha.Value = 0.8D;
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // doubleInputK
            // 
            resources.ApplyResources(this.doubleInputK, "doubleInputK");
            this.doubleInputK.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInputK.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputK.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputK.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputK.ButtonCalculator.DisplayPosition")));
            this.doubleInputK.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputK.ButtonCalculator.Image")));
            this.doubleInputK.ButtonCalculator.Text = resources.GetString("doubleInputK.ButtonCalculator.Text");
            this.doubleInputK.ButtonCalculator.Tooltip = resources.GetString("doubleInputK.ButtonCalculator.Tooltip");
            this.doubleInputK.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputK.ButtonClear.DisplayPosition")));
            this.doubleInputK.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputK.ButtonClear.Image")));
            this.doubleInputK.ButtonClear.Text = resources.GetString("doubleInputK.ButtonClear.Text");
            this.doubleInputK.ButtonClear.Tooltip = resources.GetString("doubleInputK.ButtonClear.Tooltip");
            this.doubleInputK.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputK.ButtonCustom.DisplayPosition")));
            this.doubleInputK.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputK.ButtonCustom.Image")));
            this.doubleInputK.ButtonCustom.Text = resources.GetString("doubleInputK.ButtonCustom.Text");
            this.doubleInputK.ButtonCustom.Tooltip = resources.GetString("doubleInputK.ButtonCustom.Tooltip");
            this.doubleInputK.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputK.ButtonCustom2.DisplayPosition")));
            this.doubleInputK.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputK.ButtonCustom2.Image")));
            this.doubleInputK.ButtonCustom2.Text = resources.GetString("doubleInputK.ButtonCustom2.Text");
            this.doubleInputK.ButtonCustom2.Tooltip = resources.GetString("doubleInputK.ButtonCustom2.Tooltip");
            this.doubleInputK.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputK.ButtonDropDown.DisplayPosition")));
            this.doubleInputK.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputK.ButtonDropDown.Image")));
            this.doubleInputK.ButtonDropDown.Text = resources.GetString("doubleInputK.ButtonDropDown.Text");
            this.doubleInputK.ButtonDropDown.Tooltip = resources.GetString("doubleInputK.ButtonDropDown.Tooltip");
            this.doubleInputK.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputK.ButtonFreeText.DisplayPosition")));
            this.doubleInputK.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputK.ButtonFreeText.Image")));
            this.doubleInputK.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputK.ButtonFreeText.Text = resources.GetString("doubleInputK.ButtonFreeText.Text");
            this.doubleInputK.ButtonFreeText.Tooltip = resources.GetString("doubleInputK.ButtonFreeText.Tooltip");
            this.doubleInputK.DisplayFormat = "0";
            this.doubleInputK.Increment = 1D;
            this.doubleInputK.MaxValue = 100000D;
            this.doubleInputK.MinValue = 1D;
            this.doubleInputK.Name = "doubleInputK";
            this.doubleInputK.ShowUpDown = true;
            this.doubleInputK.Value = 1200D;
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Name = "comboBox1";
            // 
            // addAttenuationEdit
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.doubleInputBeta);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.doubleInputAlpha);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.doubleInputK);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "addAttenuationEdit";
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBeta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputAlpha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputK)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private DevComponents.Editors.DoubleInput doubleInputBeta;
        private System.Windows.Forms.Label label33;
        private DevComponents.Editors.DoubleInput doubleInputAlpha;
        private System.Windows.Forms.Label label32;
        private DevComponents.Editors.DoubleInput doubleInputK;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox comboBox1;
    }
}
