/*
 * Shows a small dialog that collects a text label and east, north and altitude values in metres,
 * then hands them back through the SaveGeoReferences object passed to the constructor. Loading the
 * form clears that object's addNew flag. OK sets the flag and copies the four values across before
 * closing, while Cancel closes without writing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles
{
    public class AddNewGeoReference : Form
    {
        /// <summary>
        /// Shared with the creator; results are written into its fields rather than returned.
        /// </summary>
        private SaveGeoReferences SaveGeoReferences;

        public AddNewGeoReference(SaveGeoReferences SaveGeoReferences)
        {
            this.SaveGeoReferences = SaveGeoReferences;
            InitializeComponent();
        }

        private void AddNewGeoReference_Load(object sender, EventArgs e)
        {
            // Because only the OK handler sets addNew, closing by Cancel, Escape or the title bar
            // leaves it false.
            SaveGeoReferences.addNew = false;
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Values are copied unchecked; the inputs' ±100000000000 bounds and disallowed empty
            // state are the only limits.
            SaveGeoReferences.addNew = true;
            SaveGeoReferences.newLabel = label.Text;
            SaveGeoReferences.newNorth = north.Value;
            SaveGeoReferences.newEast = east.Value;
            SaveGeoReferences.newAltitud = altitude.Value;
            Close();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it may be null here.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddNewGeoReference));
            buttonOk = new System.Windows.Forms.Button();
            buttonCancelate = new System.Windows.Forms.Button();
            east = new DevComponents.Editors.DoubleInput();
            label = new DevComponents.DotNetBar.Controls.TextBoxX();
            label16 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            north = new DevComponents.Editors.DoubleInput();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            altitude = new DevComponents.Editors.DoubleInput();
            ((System.ComponentModel.ISupportInitialize)(east)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(north)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(altitude)).BeginInit();
            SuspendLayout();
            // buttonOk
            buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            buttonOk.Location = new System.Drawing.Point(557, 178);
            buttonOk.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(156, 48);
            buttonOk.TabIndex = 3;
            buttonOk.Text = "Ok";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new System.EventHandler(buttonOk_Click);
            // buttonCancelate
            buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            buttonCancelate.Location = new System.Drawing.Point(391, 178);
            buttonCancelate.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            buttonCancelate.Name = "buttonCancelate";
            buttonCancelate.Size = new System.Drawing.Size(156, 48);
            buttonCancelate.TabIndex = 4;
            buttonCancelate.Text = "Cancel";
            buttonCancelate.UseVisualStyleBackColor = true;
            buttonCancelate.Click += new System.EventHandler(buttonCancelate_Click);
            // east
            east.AllowEmptyState = false;
            east.BackgroundStyle.Class = "DateTimeInputBackground";
            east.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            east.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            east.Increment = 0.01D;
            east.Location = new System.Drawing.Point(142, 68);
            east.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            east.MaxValue = 100000000000D;
            east.MinValue = -100000000000D;
            east.Name = "east";
            east.ShowUpDown = true;
            east.Size = new System.Drawing.Size(204, 29);
            east.TabIndex = 1;
            // label
            label.BackColor = System.Drawing.Color.White;
            label.Border.Class = "TextBoxBorder";
            label.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            label.DisabledBackColor = System.Drawing.Color.White;
            label.ForeColor = System.Drawing.Color.Black;
            label.Location = new System.Drawing.Point(98, 11);
            label.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            label.MaxLength = 100;
            label.Name = "label";
            label.PreventEnterBeep = true;
            label.Size = new System.Drawing.Size(591, 29);
            label.TabIndex = 0;
            // label16
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(22, 17);
            label16.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(66, 25);
            label16.TabIndex = 48;
            label16.Text = "Label:";
            // label13
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(22, 68);
            label13.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(92, 25);
            label13.TabIndex = 47;
            label13.Text = "East (m):";
            // north
            north.AllowEmptyState = false;
            north.BackgroundStyle.Class = "DateTimeInputBackground";
            north.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            north.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            north.Increment = 0.01D;
            north.Location = new System.Drawing.Point(485, 66);
            north.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            north.MaxValue = 100000000000D;
            north.MinValue = -100000000000D;
            north.Name = "north";
            north.ShowUpDown = true;
            north.Size = new System.Drawing.Size(204, 29);
            north.TabIndex = 2;
            // label1
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(383, 68);
            label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(100, 25);
            label1.TabIndex = 51;
            label1.Text = "North (m):";
            // label2
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(14, 120);
            label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(118, 25);
            label2.TabIndex = 47;
            label2.Text = "Altitude (m):";
            // altitude
            altitude.AllowEmptyState = false;
            altitude.BackgroundStyle.Class = "DateTimeInputBackground";
            altitude.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            altitude.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            altitude.Increment = 0.01D;
            altitude.Location = new System.Drawing.Point(142, 120);
            altitude.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            altitude.MaxValue = 100000000000D;
            altitude.MinValue = -100000000000D;
            altitude.Name = "altitude";
            altitude.ShowUpDown = true;
            altitude.Size = new System.Drawing.Size(204, 29);
            altitude.TabIndex = 1;
            // AddNewGeoReference
            AcceptButton = buttonOk;
            AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancelate;
            ClientSize = new System.Drawing.Size(727, 244);
            Controls.Add(north);
            Controls.Add(label1);
            Controls.Add(altitude);
            Controls.Add(east);
            Controls.Add(label);
            Controls.Add(label2);
            Controls.Add(label16);
            Controls.Add(label13);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancelate);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            Name = "AddNewGeoReference";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Add Coordinate";
            Load += new EventHandler(AddNewGeoReference_Load);
            ((System.ComponentModel.ISupportInitialize)(east)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(north)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(altitude)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;

        private System.ComponentModel.IContainer components;
        private DevComponents.Editors.DoubleInput east;
        private DevComponents.DotNetBar.Controls.TextBoxX label;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label13;
        private DevComponents.Editors.DoubleInput north;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevComponents.Editors.DoubleInput altitude;
    }
}
