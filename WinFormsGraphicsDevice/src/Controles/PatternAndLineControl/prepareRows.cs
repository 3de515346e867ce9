/*
 * A small tool window that assigns boreholes to numbered rows and orders the holes within each
 * row. Loading it saves every hole's row number and order, sets the terrain status to PrepareRows
 * and builds the row list. While the window is open, tryInsertNew gives a hole the chosen row
 * number and the next free order in that row, and prepareOrder regroups all holes into rows of
 * positions. Cancel or Escape puts back the saved values before closing, while OK or Enter keeps
 * the changes; either way, closing re-enables the ribbon and returns the status to FreeCam.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    public class prepareRows : Form
    {
        private Main Main;
        /// <summary>
        /// Together with lastNumberToIn this holds the last hole and row number inserted, so
        /// repeating the same insert skips the rebuild; lastNumberToIn starts at 0, which the
        /// control's minimum of 1 never equals.
        /// </summary>
        public Borehole lastBoreholeToIn;
        private int lastNumberToIn;

        private IContainer components;
        private Button buttonOk;
        private Button buttonCancelate;
        private Label label5;
        private NumericUpDown numericUpDown1;
        
        /// <summary>
        /// Filled once in Load, one entry per hole in BoreholesList order, and read back only by
        /// Cancel.
        /// </summary>
        private List<int> backup = new List<int>();
        private List<int> backupOrder = new List<int>();
        /// <summary>
        /// Rebuilt in full by each prepareOrder call and holds only rows of two or more holes.
        /// </summary>
        public List<prepareRowsNumberAndBorehole> prepareRowsNumberAndBorehole = new List<prepareRowsNumberAndBorehole>();

        public prepareRows(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            // Main is kept for every handler below, and setting Owner ties this window to Main's
            // window.
            Owner = Main;
        }

        private void prepareRows_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on both OK and Cancel, so the ribbon is always re-enabled.
            Main.setEnableRibbonControl(true);
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            for (int a = 0; a < Main.getTerrain().BoreholesList.Count; a++)
            {
                // backup is matched by index, so BoreholesList must keep the count and order it
                // had when the form loaded.
                Main.getTerrain().BoreholesList[a].NumberRowPrepared = backup[a];
                Main.getTerrain().BoreholesList[a].OrderNumberRowPrepared = backupOrder[a];
            }
            // Close raises FormClosing and then FormClosed, so the ribbon and terrain status are
            // reset after the restore.
            Close();
        }

        public void escPress()
        {
            // Takes the same path as the Cancel button; the handler ignores its null arguments.
            buttonCancelate_Click(null, null);
        }

        private void prepareRows_Load(object sender, EventArgs e)
        {
            for (int a = 0; a < Main.getTerrain().BoreholesList.Count; a++)
            {
                backup.Add(Main.getTerrain().BoreholesList[a].NumberRowPrepared); 
                backupOrder.Add(Main.getTerrain().BoreholesList[a].OrderNumberRowPrepared);
            }
            // The status stays PrepareRows until FormClosed sets it back to FreeCam.
            Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.PrepareRows);
            // Rows that already existed before the window opened are listed at once.
            prepareOrder();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        public void enterPress()
        {
            // Same path as OK, so the current assignments are kept.
            buttonOk_Click(null, null);
        }

        private void prepareRows_FormClosed(object sender, FormClosedEventArgs e)
        {
            Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
        }

        /// <summary>
        /// If the Where finds no hole, for example when b is not in BoreholesList, Max throws on
        /// the empty sequence and the empty catch swallows it, leaving b with its new row number
        /// but its old order.
        /// </summary>
        public void tryInsertNew(Borehole b)
        {
            try
            {
                b.NumberRowPrepared = (int) numericUpDown1.Value;
                // b already carries the new row number here, so it is counted in the Max and gets
                // one past the highest order in that row. Example: row 2 holds orders 1, 2, 3, so
                // b gets 4.
                b.OrderNumberRowPrepared =
                    Main.getTerrain().BoreholesList.Where(x => x.NumberRowPrepared == b.NumberRowPrepared)
                        .Max(x => x.OrderNumberRowPrepared) + 1;
                // The row list is rebuilt only when the hole or the row number differs from the
                // previous insert.
                if (b != lastBoreholeToIn || (int) numericUpDown1.Value != lastNumberToIn)
                {
                    prepareOrder();
                    lastNumberToIn = (int) numericUpDown1.Value;
                    lastBoreholeToIn = b;
                    prepareOrder();
                }
            }
            catch { }
            
        }

        public void prepareOrder()
        {
            try
            {
                // A new list replaces the old one first, so a failure further on leaves it empty
                // or partly filled rather than stale.
                prepareRowsNumberAndBorehole = new List<prepareRowsNumberAndBorehole>();
                List<int> allNumbers = new List<int>();
                // Row numbers of zero or below count as unassigned and never form a row.
                allNumbers = Main.getTerrain().BoreholesList.Where(x => x.NumberRowPrepared > 0)
                    .Select(x => x.NumberRowPrepared).Distinct().OrderBy(x => x)
                    .ToList();


                for (int a = 0; a < allNumbers.Count; a++)
                {
                   
                    // ToList runs the query inside this pass of the loop, so the lambda reads the
                    // current allNumbers[a]. Example: holes P and Q in row 3 with orders 2 and 1
                    // give number 3 with points [Q, P].
                    prepareRowsNumberAndBorehole.Add(new prepareRowsNumberAndBorehole
                    {
                        number = allNumbers[a],
                        points = Main.getTerrain().BoreholesList.Where(x => x.NumberRowPrepared == allNumbers[a])
                            .OrderBy(x => x.OrderNumberRowPrepared).Select(x => x.Position).ToList()
                    });
                }

                // Rows with a single hole are dropped, so only rows of two or more holes are
                // listed.
                prepareRowsNumberAndBorehole = prepareRowsNumberAndBorehole.Where(x => x.points.Count > 1).ToList();
            }
            catch {}
        }

        /// <summary>
        /// Positive values step up by one and zero or negative values step down by one, always
        /// within the control's bounds. At Minimum 1, a down step leaves 1.
        /// </summary>
        public void tryUpdateNumericUpDown(int value)
        {
            if (value > 0)
            {
                // The bound is checked first because setting Value outside Minimum and Maximum
                // throws ArgumentOutOfRangeException.
                if ((numericUpDown1.Value + 1) <= numericUpDown1.Maximum)
                {
                    numericUpDown1.Value++;
                }
            }
            else
            {
                if ((numericUpDown1.Value - 1) >= numericUpDown1.Minimum)
                {
                    numericUpDown1.Value--;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when there is one, then the form itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// CancelButton makes the Escape key click Cancel; numericUpDown1 starts at 1 with a
        /// minimum of 1 and keeps the control's default maximum.
        /// </summary>
        private void InitializeComponent()
        {
            buttonOk = new Button();
            buttonCancelate = new Button();
            label5 = new Label();
            numericUpDown1 = new NumericUpDown();
            ((ISupportInitialize) numericUpDown1).BeginInit();
            SuspendLayout();
            // 
            // buttonOk
            // 
            buttonOk.ForeColor = Color.FromArgb(64, 64, 64);
            buttonOk.Location = new Point(187, 62);
            buttonOk.Margin = new Padding(6);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(160, 60);
            buttonOk.TabIndex = 4;
            buttonOk.Text = "Ok";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);
            // 
            // buttonCancelate
            // 
            buttonCancelate.ForeColor = Color.FromArgb(64, 64, 64);
            buttonCancelate.Location = new Point(15, 62);
            buttonCancelate.Margin = new Padding(6);
            buttonCancelate.Name = "buttonCancelate";
            buttonCancelate.Size = new Size(160, 60);
            buttonCancelate.TabIndex = 5;
            buttonCancelate.Text = "Cancel";
            buttonCancelate.UseVisualStyleBackColor = true;
            buttonCancelate.Click += new EventHandler(buttonCancelate_Click);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.ForeColor = Color.FromArgb(64, 64, 64);
            label5.Location = new Point(30, 23);
            label5.Margin = new Padding(6, 0, 6, 0);
            label5.Name = "label5";
            label5.Size = new Size(141, 25);
            label5.TabIndex = 6;
            label5.Text = "Row Number:";
            // 
            // numericUpDown1
            // 
            numericUpDown1.Location = new Point(212, 19);
            numericUpDown1.Margin = new Padding(6);
            numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new Size(134, 31);
            numericUpDown1.TabIndex = 7;
            numericUpDown1.TextAlign = HorizontalAlignment.Center;
            numericUpDown1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // prepareRows
            // 
            AutoScaleDimensions = new SizeF(12F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(224, 224, 224);
            CancelButton = buttonCancelate;
            ClientSize = new Size(362, 140);
            Controls.Add(numericUpDown1);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancelate);
            Controls.Add(label5);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Margin = new Padding(6);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "prepareRows";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Prepare Rows";
            FormClosing += new FormClosingEventHandler(prepareRows_FormClosing);
            FormClosed += new FormClosedEventHandler(prepareRows_FormClosed);
            Load += new EventHandler(prepareRows_Load);
            ((ISupportInitialize) numericUpDown1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }

    /// <summary>
    /// One ordered row: its number and its hole positions sorted by order.
    /// </summary>
    public class prepareRowsNumberAndBorehole
    {
        /// <summary>
        /// The row number shared by every hole in this row.
        /// </summary>
        public int number { get; set; }
        /// <summary>
        /// Hole positions, lowest OrderNumberRowPrepared first.
        /// </summary>
        public List<Microsoft.Xna.Framework.Vector3> points { get; set; }
    }
}
