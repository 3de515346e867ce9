using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using System;
using System.Drawing;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
namespace WinFormsGraphicsDevice.Controles.Boretrack
{
    partial class BoretrackForm
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Main Main;

        private boretrackProbeData boretrackProbeData = new boretrackProbeData();
        private boretrackCDUData boretrackCDUData = new boretrackCDUData();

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoretrackForm));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.buttonProbeData = new DevComponents.DotNetBar.ButtonX();
            this.buttonCDUData = new DevComponents.DotNetBar.ButtonX();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX1.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX1.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.ForeColor = System.Drawing.Color.DimGray;
            this.labelX1.Name = "labelX1";
            // 
            // buttonProbeData
            // 
            this.buttonProbeData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonProbeData.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonProbeData.ImageFixedSize = new System.Drawing.Size(28, 25);
            resources.ApplyResources(this.buttonProbeData, "buttonProbeData");
            this.buttonProbeData.Name = "buttonProbeData";
            this.buttonProbeData.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.buttonProbeData.Symbol = "\uF063";
            this.buttonProbeData.SymbolColor = System.Drawing.Color.FromArgb(178, 59, 0);
            this.buttonProbeData.TextColor = System.Drawing.Color.Gray;
            this.buttonProbeData.Click += new System.EventHandler(this.buttonProbeData_Click);
            // 
            // buttonCDUData
            // 
            this.buttonCDUData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCDUData.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonCDUData.ImageFixedSize = new System.Drawing.Size(28, 25);
            resources.ApplyResources(this.buttonCDUData, "buttonCDUData");
            this.buttonCDUData.Name = "buttonCDUData";
            this.buttonCDUData.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.buttonCDUData.Symbol = "\uF063";
            this.buttonCDUData.SymbolColor = System.Drawing.Color.FromArgb(178, 59, 0);
            this.buttonCDUData.TextColor = System.Drawing.Color.Gray;
            this.buttonCDUData.Click += new System.EventHandler(this.buttonCDUData_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.FlatAppearance.BorderSize = 0;
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            resources.ApplyResources(this.buttonCancelate, "buttonCancelate");
            this.buttonCancelate.FlatAppearance.BorderSize = 0;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // BoretrackForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCDUData);
            this.Controls.Add(this.buttonProbeData);
            this.Controls.Add(this.labelX1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BoretrackForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BoretrackForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private LabelX labelX1;
        private ButtonX buttonProbeData;
        private ButtonX buttonCDUData;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
    }
}
