/*
 * Declares and lays out the charge input form: one grid for explosives and one for accessories,
 * each with an add button and a clear button, plus OK and Cancel buttons. InitializeComponent
 * wires each grid's CellEnter and CellEndEdit events and each button's Click to the class's
 * handlers. The constructor calls it before mountRows, which adds columns to these grids. Both
 * grids block user-added and user-deleted rows, so rows change only through the buttons.
 */
using System;
using System.ComponentModel;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.GalrevelAccessories;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Controles
{
    partial class BoreholeInfoInputedCharge
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// AcceptButton of the form; its handler rebuilds the borehole's charge list from both
        /// grids, then closes.
        /// </summary>
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Column 1 holds quantities as two-decimal text; CellEnter saves the old value so
        /// CellEndEdit can restore it on bad input.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView;
        /// <summary>
        /// Adds an explosive row offering every explosive except DECK, with quantity 0.00.
        /// buttonAllholes clears this grid.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX buttonSelectedHoles;
        private DevComponents.DotNetBar.ButtonX buttonAllholes;
        /// <summary>
        /// Load replaces this text with a pound-based hint when the configuration is not metric.
        /// </summary>
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Accessory quantities are saved as entered, unlike explosive quantities, which OK divides
        /// by kiloToLibra.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewAccessory;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Clears the accessory grid. buttonX2 adds a row, or shows a message when no accessories
        /// exist.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonX2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless container-held components exist. Managed cleanup runs
            // only when disposing is true.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoreholeInfoInputedCharge));
            this.buttonOk = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.buttonSelectedHoles = new DevComponents.DotNetBar.ButtonX();
            this.buttonAllholes = new DevComponents.DotNetBar.ButtonX();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridViewAccessory = new System.Windows.Forms.DataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAccessory)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Name = "label5";
            // 
            // dataGridView
            // 
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 28;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
            this.dataGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEnter);
            // 
            // buttonSelectedHoles
            // 
            resources.ApplyResources(this.buttonSelectedHoles, "buttonSelectedHoles");
            this.buttonSelectedHoles.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSelectedHoles.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonSelectedHoles.Name = "buttonSelectedHoles";
            this.buttonSelectedHoles.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonSelectedHoles.Symbol = "\uF055";
            this.buttonSelectedHoles.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonSelectedHoles.SymbolSize = 25F;
            this.buttonSelectedHoles.Click += new System.EventHandler(this.buttonSelectedHoles_Click);
            // 
            // buttonAllholes
            // 
            resources.ApplyResources(this.buttonAllholes, "buttonAllholes");
            this.buttonAllholes.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAllholes.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonAllholes.Name = "buttonAllholes";
            this.buttonAllholes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonAllholes.Symbol = "\uF057";
            this.buttonAllholes.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonAllholes.SymbolSize = 25F;
            this.buttonAllholes.Click += new System.EventHandler(this.buttonAllholes_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dataGridViewAccessory
            // 
            resources.ApplyResources(this.dataGridViewAccessory, "dataGridViewAccessory");
            this.dataGridViewAccessory.AllowUserToAddRows = false;
            this.dataGridViewAccessory.AllowUserToDeleteRows = false;
            this.dataGridViewAccessory.AllowUserToResizeRows = false;
            this.dataGridViewAccessory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewAccessory.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewAccessory.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewAccessory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAccessory.Name = "dataGridViewAccessory";
            this.dataGridViewAccessory.RowHeadersVisible = false;
            this.dataGridViewAccessory.RowTemplate.Height = 28;
            this.dataGridViewAccessory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewAccessory.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAccessory_CellEndEdit);
            this.dataGridViewAccessory.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAccessory_CellEnter);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Name = "label3";
            // 
            // buttonX1
            // 
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Symbol = "\uF057";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonX1.SymbolSize = 25F;
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // buttonX2
            // 
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.Symbol = "\uF055";
            this.buttonX2.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonX2.SymbolSize = 25F;
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // BoreholeInfoInputedCharge
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.button1;
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridViewAccessory);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonAllholes);
            this.Controls.Add(this.buttonSelectedHoles);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BoreholeInfoInputedCharge";
            this.Load += new System.EventHandler(this.BoreholeInfoInputedCharge_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAccessory)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
