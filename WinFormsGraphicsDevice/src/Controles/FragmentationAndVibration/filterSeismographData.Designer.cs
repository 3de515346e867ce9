namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    partial class filterSeismographData
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(filterSeismographData));
            this.label5 = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.checkBoxLabel = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelWebProject = new DevComponents.DotNetBar.LabelX();
            this.textBoxLabel = new System.Windows.Forms.TextBox();
            this.checkBoxLat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.doubleInput1 = new DevComponents.Editors.DoubleInput();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.doubleInput2 = new DevComponents.Editors.DoubleInput();
            this.checkBoxLong = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.doubleInput3 = new DevComponents.Editors.DoubleInput();
            this.doubleInput4 = new DevComponents.Editors.DoubleInput();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.doubleInput5 = new DevComponents.Editors.DoubleInput();
            this.doubleInput6 = new DevComponents.Editors.DoubleInput();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBoxY = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.doubleInput7 = new DevComponents.Editors.DoubleInput();
            this.doubleInput8 = new DevComponents.Editors.DoubleInput();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.checkBoxTransv = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.doubleInput9 = new DevComponents.Editors.DoubleInput();
            this.doubleInput10 = new DevComponents.Editors.DoubleInput();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.checkBoxLon = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.doubleInput11 = new DevComponents.Editors.DoubleInput();
            this.doubleInput12 = new DevComponents.Editors.DoubleInput();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.checkBoxVert = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.doubleInput13 = new DevComponents.Editors.DoubleInput();
            this.doubleInput14 = new DevComponents.Editors.DoubleInput();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.checkBoxSum = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.doubleInput15 = new DevComponents.Editors.DoubleInput();
            this.doubleInput16 = new DevComponents.Editors.DoubleInput();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.checkBoxAttach = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxBlastName = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.textBoxBlastName = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput16)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(43, 373);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 25);
            this.label5.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Location = new System.Drawing.Point(515, 622);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(156, 48);
            this.buttonOk.TabIndex = 26;
            this.buttonOk.Text = "Apply";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            this.buttonCancelate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Location = new System.Drawing.Point(348, 622);
            this.buttonCancelate.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new System.Drawing.Size(156, 48);
            this.buttonCancelate.TabIndex = 25;
            this.buttonCancelate.Text = "Close";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            // 
            // checkBoxLabel
            // 
            // 
            // 
            // 
            this.checkBoxLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxLabel.Location = new System.Drawing.Point(48, 96);
            this.checkBoxLabel.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxLabel.Name = "checkBoxLabel";
            this.checkBoxLabel.Size = new System.Drawing.Size(104, 35);
            this.checkBoxLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxLabel.TabIndex = 16;
            this.checkBoxLabel.Text = "Label:";
            // 
            // labelWebProject
            // 
            this.labelWebProject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.labelWebProject.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelWebProject.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelWebProject.BackgroundStyle.BorderBottomWidth = 1;
            this.labelWebProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelWebProject.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.labelWebProject.ForeColor = System.Drawing.Color.DimGray;
            this.labelWebProject.Location = new System.Drawing.Point(15, 14);
            this.labelWebProject.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.labelWebProject.Name = "labelWebProject";
            this.labelWebProject.Size = new System.Drawing.Size(661, 60);
            this.labelWebProject.TabIndex = 91;
            this.labelWebProject.Text = "Filter";
            // 
            // textBoxLabel
            // 
            this.textBoxLabel.Location = new System.Drawing.Point(179, 96);
            this.textBoxLabel.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxLabel.Name = "textBoxLabel";
            this.textBoxLabel.Size = new System.Drawing.Size(324, 29);
            this.textBoxLabel.TabIndex = 0;
            // 
            // checkBoxLat
            // 
            this.checkBoxLat.AutoSize = true;
            // 
            // 
            // 
            this.checkBoxLat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxLat.Location = new System.Drawing.Point(310, 216);
            this.checkBoxLat.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxLat.Name = "checkBoxLat";
            this.checkBoxLat.Size = new System.Drawing.Size(90, 24);
            this.checkBoxLat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxLat.TabIndex = 2;
            this.checkBoxLat.Text = "Latitude";
            // 
            // doubleInput1
            // 
            // 
            // 
            // 
            this.doubleInput1.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput1.DisplayFormat = "0.000";
            this.doubleInput1.Increment = 1D;
            this.doubleInput1.Location = new System.Drawing.Point(48, 215);
            this.doubleInput1.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput1.Name = "doubleInput1";
            this.doubleInput1.ShowUpDown = true;
            this.doubleInput1.Size = new System.Drawing.Size(196, 29);
            this.doubleInput1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(277, 215);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 25);
            this.label1.TabIndex = 94;
            this.label1.Text = "≤";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(417, 215);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 25);
            this.label2.TabIndex = 94;
            this.label2.Text = "≤";
            // 
            // doubleInput2
            // 
            // 
            // 
            // 
            this.doubleInput2.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput2.DisplayFormat = "0.000";
            this.doubleInput2.Increment = 1D;
            this.doubleInput2.Location = new System.Drawing.Point(475, 215);
            this.doubleInput2.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput2.Name = "doubleInput2";
            this.doubleInput2.ShowUpDown = true;
            this.doubleInput2.Size = new System.Drawing.Size(196, 29);
            this.doubleInput2.TabIndex = 3;
            // 
            // checkBoxLong
            // 
            this.checkBoxLong.AutoSize = true;
            // 
            // 
            // 
            this.checkBoxLong.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxLong.Location = new System.Drawing.Point(303, 269);
            this.checkBoxLong.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxLong.Name = "checkBoxLong";
            this.checkBoxLong.Size = new System.Drawing.Size(106, 24);
            this.checkBoxLong.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxLong.TabIndex = 5;
            this.checkBoxLong.Text = "Longitude";
            // 
            // doubleInput3
            // 
            // 
            // 
            // 
            this.doubleInput3.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput3.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput3.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput3.DisplayFormat = "0.000";
            this.doubleInput3.Increment = 1D;
            this.doubleInput3.Location = new System.Drawing.Point(48, 267);
            this.doubleInput3.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput3.Name = "doubleInput3";
            this.doubleInput3.ShowUpDown = true;
            this.doubleInput3.Size = new System.Drawing.Size(196, 29);
            this.doubleInput3.TabIndex = 4;
            // 
            // doubleInput4
            // 
            // 
            // 
            // 
            this.doubleInput4.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput4.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput4.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput4.DisplayFormat = "0.000";
            this.doubleInput4.Increment = 1D;
            this.doubleInput4.Location = new System.Drawing.Point(475, 267);
            this.doubleInput4.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput4.Name = "doubleInput4";
            this.doubleInput4.ShowUpDown = true;
            this.doubleInput4.Size = new System.Drawing.Size(196, 29);
            this.doubleInput4.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(277, 267);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 25);
            this.label3.TabIndex = 94;
            this.label3.Text = "≤";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(417, 267);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 25);
            this.label4.TabIndex = 94;
            this.label4.Text = "≤";
            // 
            // checkBoxX
            // 
            this.checkBoxX.AutoSize = true;
            // 
            // 
            // 
            this.checkBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX.Location = new System.Drawing.Point(339, 321);
            this.checkBoxX.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxX.Name = "checkBoxX";
            this.checkBoxX.Size = new System.Drawing.Size(35, 24);
            this.checkBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX.TabIndex = 8;
            this.checkBoxX.Text = "X";
            // 
            // doubleInput5
            // 
            // 
            // 
            // 
            this.doubleInput5.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput5.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput5.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput5.DisplayFormat = "0.000";
            this.doubleInput5.Increment = 1D;
            this.doubleInput5.Location = new System.Drawing.Point(48, 318);
            this.doubleInput5.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput5.Name = "doubleInput5";
            this.doubleInput5.ShowUpDown = true;
            this.doubleInput5.Size = new System.Drawing.Size(196, 29);
            this.doubleInput5.TabIndex = 7;
            // 
            // doubleInput6
            // 
            // 
            // 
            // 
            this.doubleInput6.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput6.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput6.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput6.DisplayFormat = "0.000";
            this.doubleInput6.Increment = 1D;
            this.doubleInput6.Location = new System.Drawing.Point(475, 318);
            this.doubleInput6.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput6.Name = "doubleInput6";
            this.doubleInput6.ShowUpDown = true;
            this.doubleInput6.Size = new System.Drawing.Size(196, 29);
            this.doubleInput6.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(277, 318);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(24, 25);
            this.label6.TabIndex = 94;
            this.label6.Text = "≤";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(417, 318);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(24, 25);
            this.label7.TabIndex = 94;
            this.label7.Text = "≤";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(43, 422);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(0, 25);
            this.label8.TabIndex = 0;
            // 
            // checkBoxY
            // 
            this.checkBoxY.AutoSize = true;
            // 
            // 
            // 
            this.checkBoxY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxY.Location = new System.Drawing.Point(339, 370);
            this.checkBoxY.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxY.Name = "checkBoxY";
            this.checkBoxY.Size = new System.Drawing.Size(35, 24);
            this.checkBoxY.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxY.TabIndex = 11;
            this.checkBoxY.Text = "Y";
            // 
            // doubleInput7
            // 
            // 
            // 
            // 
            this.doubleInput7.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput7.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput7.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput7.DisplayFormat = "0.000";
            this.doubleInput7.Increment = 1D;
            this.doubleInput7.Location = new System.Drawing.Point(48, 368);
            this.doubleInput7.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput7.Name = "doubleInput7";
            this.doubleInput7.ShowUpDown = true;
            this.doubleInput7.Size = new System.Drawing.Size(196, 29);
            this.doubleInput7.TabIndex = 10;
            // 
            // doubleInput8
            // 
            // 
            // 
            // 
            this.doubleInput8.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput8.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput8.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput8.DisplayFormat = "0.000";
            this.doubleInput8.Increment = 1D;
            this.doubleInput8.Location = new System.Drawing.Point(475, 368);
            this.doubleInput8.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput8.Name = "doubleInput8";
            this.doubleInput8.ShowUpDown = true;
            this.doubleInput8.Size = new System.Drawing.Size(196, 29);
            this.doubleInput8.TabIndex = 12;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(277, 368);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(24, 25);
            this.label9.TabIndex = 94;
            this.label9.Text = "≤";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(417, 368);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(24, 25);
            this.label10.TabIndex = 94;
            this.label10.Text = "≤";
            // 
            // checkBoxTransv
            // 
            this.checkBoxTransv.AutoSize = true;
            // 
            // 
            // 
            this.checkBoxTransv.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxTransv.Location = new System.Drawing.Point(315, 417);
            this.checkBoxTransv.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxTransv.Name = "checkBoxTransv";
            this.checkBoxTransv.Size = new System.Drawing.Size(81, 24);
            this.checkBoxTransv.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxTransv.TabIndex = 14;
            this.checkBoxTransv.Text = "Transv";
            // 
            // doubleInput9
            // 
            // 
            // 
            // 
            this.doubleInput9.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput9.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput9.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput9.DisplayFormat = "0.000";
            this.doubleInput9.Increment = 1D;
            this.doubleInput9.Location = new System.Drawing.Point(48, 414);
            this.doubleInput9.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput9.Name = "doubleInput9";
            this.doubleInput9.ShowUpDown = true;
            this.doubleInput9.Size = new System.Drawing.Size(196, 29);
            this.doubleInput9.TabIndex = 13;
            // 
            // doubleInput10
            // 
            // 
            // 
            // 
            this.doubleInput10.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput10.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput10.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput10.DisplayFormat = "0.000";
            this.doubleInput10.Increment = 1D;
            this.doubleInput10.Location = new System.Drawing.Point(475, 414);
            this.doubleInput10.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput10.Name = "doubleInput10";
            this.doubleInput10.ShowUpDown = true;
            this.doubleInput10.Size = new System.Drawing.Size(196, 29);
            this.doubleInput10.TabIndex = 15;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(277, 414);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(24, 25);
            this.label11.TabIndex = 94;
            this.label11.Text = "≤";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(417, 414);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(24, 25);
            this.label12.TabIndex = 94;
            this.label12.Text = "≤";
            // 
            // checkBoxLon
            // 
            this.checkBoxLon.AutoSize = true;
            // 
            // 
            // 
            this.checkBoxLon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxLon.Location = new System.Drawing.Point(324, 465);
            this.checkBoxLon.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxLon.Name = "checkBoxLon";
            this.checkBoxLon.Size = new System.Drawing.Size(65, 24);
            this.checkBoxLon.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxLon.TabIndex = 17;
            this.checkBoxLon.Text = "Long";
            // 
            // doubleInput11
            // 
            // 
            // 
            // 
            this.doubleInput11.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput11.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput11.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput11.DisplayFormat = "0.000";
            this.doubleInput11.Increment = 1D;
            this.doubleInput11.Location = new System.Drawing.Point(48, 462);
            this.doubleInput11.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput11.Name = "doubleInput11";
            this.doubleInput11.ShowUpDown = true;
            this.doubleInput11.Size = new System.Drawing.Size(196, 29);
            this.doubleInput11.TabIndex = 16;
            // 
            // doubleInput12
            // 
            // 
            // 
            // 
            this.doubleInput12.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput12.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput12.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput12.DisplayFormat = "0.000";
            this.doubleInput12.Increment = 1D;
            this.doubleInput12.Location = new System.Drawing.Point(475, 462);
            this.doubleInput12.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput12.Name = "doubleInput12";
            this.doubleInput12.ShowUpDown = true;
            this.doubleInput12.Size = new System.Drawing.Size(196, 29);
            this.doubleInput12.TabIndex = 18;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(277, 462);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(24, 25);
            this.label13.TabIndex = 94;
            this.label13.Text = "≤";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(417, 462);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(24, 25);
            this.label14.TabIndex = 94;
            this.label14.Text = "≤";
            // 
            // checkBoxVert
            // 
            this.checkBoxVert.AutoSize = true;
            // 
            // 
            // 
            this.checkBoxVert.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxVert.Location = new System.Drawing.Point(328, 510);
            this.checkBoxVert.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxVert.Name = "checkBoxVert";
            this.checkBoxVert.Size = new System.Drawing.Size(57, 24);
            this.checkBoxVert.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxVert.TabIndex = 20;
            this.checkBoxVert.Text = "Vert";
            // 
            // doubleInput13
            // 
            // 
            // 
            // 
            this.doubleInput13.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput13.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput13.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput13.DisplayFormat = "0.000";
            this.doubleInput13.Increment = 1D;
            this.doubleInput13.Location = new System.Drawing.Point(48, 509);
            this.doubleInput13.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput13.Name = "doubleInput13";
            this.doubleInput13.ShowUpDown = true;
            this.doubleInput13.Size = new System.Drawing.Size(196, 29);
            this.doubleInput13.TabIndex = 19;
            // 
            // doubleInput14
            // 
            // 
            // 
            // 
            this.doubleInput14.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput14.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput14.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput14.DisplayFormat = "0.000";
            this.doubleInput14.Increment = 1D;
            this.doubleInput14.Location = new System.Drawing.Point(475, 509);
            this.doubleInput14.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput14.Name = "doubleInput14";
            this.doubleInput14.ShowUpDown = true;
            this.doubleInput14.Size = new System.Drawing.Size(196, 29);
            this.doubleInput14.TabIndex = 21;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(277, 509);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(24, 25);
            this.label15.TabIndex = 94;
            this.label15.Text = "≤";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(417, 509);
            this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(24, 25);
            this.label16.TabIndex = 94;
            this.label16.Text = "≤";
            // 
            // checkBoxSum
            // 
            this.checkBoxSum.AutoSize = true;
            // 
            // 
            // 
            this.checkBoxSum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxSum.Location = new System.Drawing.Point(325, 555);
            this.checkBoxSum.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSum.Name = "checkBoxSum";
            this.checkBoxSum.Size = new System.Drawing.Size(62, 24);
            this.checkBoxSum.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxSum.TabIndex = 23;
            this.checkBoxSum.Text = "Sum";
            // 
            // doubleInput15
            // 
            // 
            // 
            // 
            this.doubleInput15.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput15.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput15.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput15.DisplayFormat = "0.000";
            this.doubleInput15.Increment = 1D;
            this.doubleInput15.Location = new System.Drawing.Point(48, 552);
            this.doubleInput15.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput15.Name = "doubleInput15";
            this.doubleInput15.ShowUpDown = true;
            this.doubleInput15.Size = new System.Drawing.Size(196, 29);
            this.doubleInput15.TabIndex = 22;
            // 
            // doubleInput16
            // 
            // 
            // 
            // 
            this.doubleInput16.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput16.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput16.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput16.DisplayFormat = "0.000";
            this.doubleInput16.Increment = 1D;
            this.doubleInput16.Location = new System.Drawing.Point(475, 552);
            this.doubleInput16.Margin = new System.Windows.Forms.Padding(2);
            this.doubleInput16.Name = "doubleInput16";
            this.doubleInput16.ShowUpDown = true;
            this.doubleInput16.Size = new System.Drawing.Size(196, 29);
            this.doubleInput16.TabIndex = 24;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(277, 552);
            this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(24, 25);
            this.label17.TabIndex = 94;
            this.label17.Text = "≤";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(417, 552);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(24, 25);
            this.label18.TabIndex = 94;
            this.label18.Text = "≤";
            // 
            // checkBoxAttach
            // 
            // 
            // 
            // 
            this.checkBoxAttach.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAttach.Location = new System.Drawing.Point(526, 96);
            this.checkBoxAttach.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxAttach.Name = "checkBoxAttach";
            this.checkBoxAttach.Size = new System.Drawing.Size(145, 35);
            this.checkBoxAttach.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxAttach.TabIndex = 95;
            this.checkBoxAttach.Text = "Attach Data";
            // 
            // checkBoxBlastName
            // 
            // 
            // 
            // 
            this.checkBoxBlastName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxBlastName.Location = new System.Drawing.Point(48, 150);
            this.checkBoxBlastName.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxBlastName.Name = "checkBoxBlastName";
            this.checkBoxBlastName.Size = new System.Drawing.Size(127, 35);
            this.checkBoxBlastName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxBlastName.TabIndex = 16;
            this.checkBoxBlastName.Text = "Blast Name:";
            // 
            // textBoxBlastName
            // 
            this.textBoxBlastName.Location = new System.Drawing.Point(179, 150);
            this.textBoxBlastName.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxBlastName.Name = "textBoxBlastName";
            this.textBoxBlastName.Size = new System.Drawing.Size(324, 29);
            this.textBoxBlastName.TabIndex = 0;
            // 
            // filterSeismographData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 687);
            this.Controls.Add(this.checkBoxAttach);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.doubleInput16);
            this.Controls.Add(this.doubleInput15);
            this.Controls.Add(this.doubleInput14);
            this.Controls.Add(this.doubleInput13);
            this.Controls.Add(this.doubleInput12);
            this.Controls.Add(this.doubleInput11);
            this.Controls.Add(this.doubleInput10);
            this.Controls.Add(this.doubleInput9);
            this.Controls.Add(this.doubleInput8);
            this.Controls.Add(this.doubleInput7);
            this.Controls.Add(this.doubleInput6);
            this.Controls.Add(this.checkBoxSum);
            this.Controls.Add(this.doubleInput5);
            this.Controls.Add(this.checkBoxVert);
            this.Controls.Add(this.doubleInput4);
            this.Controls.Add(this.checkBoxLon);
            this.Controls.Add(this.doubleInput3);
            this.Controls.Add(this.checkBoxTransv);
            this.Controls.Add(this.doubleInput2);
            this.Controls.Add(this.checkBoxY);
            this.Controls.Add(this.doubleInput1);
            this.Controls.Add(this.checkBoxX);
            this.Controls.Add(this.textBoxBlastName);
            this.Controls.Add(this.textBoxLabel);
            this.Controls.Add(this.checkBoxLong);
            this.Controls.Add(this.labelWebProject);
            this.Controls.Add(this.checkBoxBlastName);
            this.Controls.Add(this.checkBoxLat);
            this.Controls.Add(this.checkBoxLabel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.buttonCancelate);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.Name = "filterSeismographData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Filter";
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput16)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxLabel;
        private DevComponents.DotNetBar.LabelX labelWebProject;
        private System.Windows.Forms.TextBox textBoxLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxLat;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxLong;
        private DevComponents.Editors.DoubleInput doubleInput1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevComponents.Editors.DoubleInput doubleInput2;
        private DevComponents.Editors.DoubleInput doubleInput3;
        private DevComponents.Editors.DoubleInput doubleInput4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX;
        private DevComponents.Editors.DoubleInput doubleInput5;
        private DevComponents.Editors.DoubleInput doubleInput6;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxY;
        private DevComponents.Editors.DoubleInput doubleInput7;
        private DevComponents.Editors.DoubleInput doubleInput8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxTransv;
        private DevComponents.Editors.DoubleInput doubleInput9;
        private DevComponents.Editors.DoubleInput doubleInput10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxLon;
        private DevComponents.Editors.DoubleInput doubleInput11;
        private DevComponents.Editors.DoubleInput doubleInput12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxVert;
        private DevComponents.Editors.DoubleInput doubleInput13;
        private DevComponents.Editors.DoubleInput doubleInput14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxSum;
        private DevComponents.Editors.DoubleInput doubleInput15;
        private DevComponents.Editors.DoubleInput doubleInput16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAttach;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxBlastName;
        private System.Windows.Forms.TextBox textBoxBlastName;
    }
}
