/*
 * Dialog that edits the BRB value and start time of a polyline helper object, plus the
 * blast-start-at-zero flag of a polyline tool. The constructor keeps both references, builds the
 * controls, then loads the current values into two numeric inputs and a checkbox. Ok writes the
 * inputs back and calls applyStarterTime with the rounded start time. Cancel closes without
 * writing anything.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Controles
{
    public class UpdatePolylineToolBRB : Form
    {
        private polyLineAux polyLineAux;
        private PolyLinesToolElectronic PolyLinesToolElectronic;
        private IContainer components;
        private Button buttonOk;
        private Button buttonCancelate;
        private Label label1;
        private DevComponents.Editors.DoubleInput doubleInput1;
        private DevComponents.Editors.DoubleInput doubleInput2;
        private Label label2;
        private CheckBox checkBox1;

        public UpdatePolylineToolBRB(polyLineAux polyLineAux, PolyLinesToolElectronic PolyLinesToolElectronic, bool blastStartZero)
        {
            this.PolyLinesToolElectronic = PolyLinesToolElectronic;
            this.polyLineAux = polyLineAux;
            // Must run before the next lines, since the inputs and checkbox do not exist until it
            // creates them.
            this.InitializeComponent();
            this.doubleInput1.Value = polyLineAux.brb;
            this.doubleInput2.Value = polyLineAux.startTime;

            checkBox1.Checked = blastStartZero;
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.polyLineAux.brb = this.doubleInput1.Value;
            this.polyLineAux.updateBRB = true;
            // Math.Round uses banker's rounding, so 12.6 gives 13 but 12.5 gives 12.
            this.polyLineAux.startTime = Math.Round(this.doubleInput2.Value, 0);
            // The flag is set before applyStarterTime, so the tool already holds the new flag when
            // that call runs.
            this.PolyLinesToolElectronic.BlastStartInZero = this.checkBox1.Checked;
            this.PolyLinesToolElectronic.applyStarterTime(Math.Round(this.doubleInput2.Value, 0));
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The inputs' MinValue and MaxValue (0.1 to 100 for BRB, 0 to 10000 for start time) bound
        /// what the Ok handler can write back.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            this.label1 = new Label();
            this.doubleInput1 = new DevComponents.Editors.DoubleInput();
            this.doubleInput2 = new DevComponents.Editors.DoubleInput();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput2)).BeginInit();
            this.SuspendLayout();
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Location = new System.Drawing.Point(207, 167);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(156, 48);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // buttonCancelate
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Location = new System.Drawing.Point(40, 167);
            this.buttonCancelate.Margin = new System.Windows.Forms.Padding(6);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new System.Drawing.Size(156, 48);
            this.buttonCancelate.TabIndex = 4;
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(72, 20);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 25);
            this.label1.TabIndex = 71;
            this.label1.Text = "BRB (ms/m):";
            this.doubleInput1.AllowEmptyState = false;
            this.doubleInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput1.Increment = 1;
            this.doubleInput1.Location = new System.Drawing.Point(230, 21);
            this.doubleInput1.MaxValue = 100D;
            this.doubleInput1.MinValue = 0.1D;
            this.doubleInput1.Name = "doubleInput1";
            this.doubleInput1.ShowUpDown = true;
            this.doubleInput1.Size = new System.Drawing.Size(123, 29);
            this.doubleInput1.TabIndex = 72;
            this.doubleInput1.Value = 3D;
            this.doubleInput2.AllowEmptyState = false;
            this.doubleInput2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput2.DisplayFormat = "0";
            this.doubleInput2.Increment = 1;
            this.doubleInput2.Location = new System.Drawing.Point(230, 68);
            this.doubleInput2.MaxValue = 10000D;
            this.doubleInput2.MinValue = 0D;
            this.doubleInput2.Name = "doubleInput2";
            this.doubleInput2.ShowUpDown = true;
            this.doubleInput2.Size = new System.Drawing.Size(123, 29);
            this.doubleInput2.TabIndex = 74;
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(72, 67);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(153, 25);
            this.label2.TabIndex = 73;
            this.label2.Text = "Start Time (ms):";
            // checkBox1
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(77, 116);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(258, 29);
            this.checkBox1.TabIndex = 75;
            this.checkBox1.Text = "Blast starting time set to 0";
            this.checkBox1.UseVisualStyleBackColor = true;
            // UpdatePolylineToolBRB
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new System.Drawing.Size(383, 230);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.doubleInput2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.doubleInput1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "UpdatePolylineToolBRB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BRB";
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
