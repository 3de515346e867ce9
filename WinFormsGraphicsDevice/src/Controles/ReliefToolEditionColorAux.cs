/*
 * A color-picker window for one cell of a ReliefToolEdition, found by row and column. Each color
 * change in the blender goes straight to the owner through setColor, so the OK and cancel handlers
 * only close the window. The owner's reopen flag is false while the window exists and turns true
 * again when it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Controles
{
    public class reliefAux
    {
        /// <summary>
        /// Colors are kept as dotted three-part strings and start at zero.
        /// </summary>
        public string color1 = "000.000.000";
        public string color2 = "000.000.000";
        public double br1;
        public double br2;
        public typeHeatMap Type;
    }
    public class ReliefToolEditionColorAux : Form
    {
        private ReliefToolEdition ReliefToolEdition;
        private int row;
        private int column;
        private IContainer components;
        private DevComponents.DotNetBar.ColorPickers.CustomColorBlender customColorBlender1;
        private Button buttonOk;
        public ReliefToolEditionColorAux(ReliefToolEdition ReliefToolEdition, int row, int column, int r, int g, int b)
        {
            ReliefToolEdition.reopen = false;
            this.column = column;
            this.row = row;
            this.ReliefToolEdition = ReliefToolEdition;
            InitializeComponent();
            // Runs after InitializeComponent, because the blender exists only from then on.
            this.customColorBlender1.SelectedColor = (Color.FromArgb(r, g, b));
        }
        /// <summary>
        /// Points the open window at another cell, and later color changes go to that cell.
        /// </summary>
        public void setRowAndColumn(int row, int column)
        {
            this.column = column;
            this.row = row;
        }
        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void customColorBlender1_SelectedColorChanged(object sender, EventArgs e)
        {
            // Applies every change at once, and nothing restores the earlier color.
            this.ReliefToolEdition.setColor(this.customColorBlender1.SelectedColor.R, this.customColorBlender1.SelectedColor.G, this.customColorBlender1.SelectedColor.B, this.row, this.column);
        }

        private void ReliefToolEditionColorAux_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every way of closing, including the title-bar close.
            this.ReliefToolEdition.reopen = true;
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReliefToolEditionColorAux));
            this.customColorBlender1 = new DevComponents.DotNetBar.ColorPickers.CustomColorBlender();
            this.buttonOk = new Button();
            this.SuspendLayout();
            // 
            // customColorBlender1
            // 
            this.customColorBlender1.Dock = DockStyle.Top;
            this.customColorBlender1.Location = new Point(0, 0);
            this.customColorBlender1.Name = "customColorBlender1";
            this.customColorBlender1.Size = new Size(488, 332);
            this.customColorBlender1.TabIndex = 0;
            this.customColorBlender1.Text = "customColorBlender1";
            this.customColorBlender1.SelectedColorChanged += new EventHandler(this.customColorBlender1_SelectedColorChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.ForeColor = Color.FromArgb(64, 64, 64);
            this.buttonOk.Location = new Point(318, 360);
            this.buttonOk.Margin = new Padding(5, 6, 5, 6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(156, 48);
            this.buttonOk.TabIndex = 7;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // ReliefToolEditionColorAux
            // 
            this.AutoScaleDimensions = new SizeF(11F, 24F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(488, 423);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.customColorBlender1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReliefToolEditionColorAux";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select color";
            this.FormClosing += new FormClosingEventHandler(this.ReliefToolEditionColorAux_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
