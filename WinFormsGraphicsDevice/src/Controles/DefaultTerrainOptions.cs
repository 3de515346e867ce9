/*
 * A dialog that previews one of five preset terrain models and passes the chosen one to the main
 * window. Clicking a model button first runs button_Click, which enables that model's inputs and
 * loads its preset values, and then a ModelN_Click handler, which records the model number and
 * rebuilds the preview. setModel turns the current inputs into a point list for the
 * xnaDefaultTerrain1 view, which triangulates it and recentres the camera on it. Editing any
 * numeric input rebuilds the preview, unless the canSetModel flag is false. Ok starts the main
 * triangulation from the preview's points and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using WinFormsGraphicsDevice.Controles.Import;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Color = System.Drawing.Color;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class DefaultTerrainOptions : Form
    {
        Main Main;
        public DefaultTerrainOptions(Main Main)
        {
            this.Main = Main;
            // InitializeComponent subscribes button_Click to every model button before these lines
            // run, so on each click button_Click runs first. By the time ModelN_Click calls
            // setModel, the preset values for that model are already in place.
            InitializeComponent();
                        
            model1.Click += Model1_Click;
            model2.Click += Model2_Click;
            model3.Click += Model3_Click;
            model4.Click += Model4_Click;
            model5.Click += Model5_Click;
        }

        private void Model5_Click(object sender, EventArgs e)
        {
            actualModel = 5;
            setModel();
            xnaDefaultTerrain1.centralizeView();
        }

        private void Model4_Click(object sender, EventArgs e)
        {
            actualModel = 4;
            setModel();
            xnaDefaultTerrain1.centralizeView();
        }

        private void Model3_Click(object sender, EventArgs e)
        {
            actualModel = 3;
            setModel();
            xnaDefaultTerrain1.centralizeView();
        }

        private void Model2_Click(object sender, EventArgs e)
        {
            actualModel = 2;
            setModel();
            xnaDefaultTerrain1.centralizeView();
        }

        private void Model1_Click(object sender, EventArgs e)
        {
            actualModel = 1;
            setModel();
            xnaDefaultTerrain1.centralizeView();
        }

        /// <summary>
        /// panel1 holds only the five model buttons, so the cast to Button holds for each child.
        /// The disabling loop looks only at the form's direct children and matches exact types.
        /// Every case turns azimuth back on. Model 4 enables only the width and azimuth inputs, and
        /// the other values it sets stay locked.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            foreach (Control i in panel1.Controls)
            {
                if (i == (Control)sender) ((Button)i).BackColor = Color.LightBlue;
                else ((Button)i).BackColor = Color.White;
            }

            foreach (Control i in this.Controls)
            {
                if (i.GetType() == typeof(Label)) ((Label)i).Enabled = false;
                if (i.GetType() == typeof(NumericUpDown)) ((NumericUpDown)i).Enabled = false;
            }
            label8.Enabled = true;
            switch (((Button)sender).Name.ToLower())
            {
                case "model1":
                    wid.Enabled = true; hei.Enabled = true;
                    alt.Enabled = true; azimuth.Enabled = true;
                    angle.Enabled = true; toe.Enabled = true;
                    label1.Enabled = true; label2.Enabled = true;
                    label3.Enabled = true; label4.Enabled = true;
                    label5.Enabled = true; label6.Enabled = true;
                    // Each Value assignment raises ValueChanged, which calls setModel. With the
                    // flag off, the preset is written without rebuilding the terrain once per
                    // field. The single rebuild comes afterwards from the ModelN_Click handler.
                    canSetModel = false;
                    alt.Value = 10; angle.Value = 5; azimuth.Value = -90;
                    hei.Value = 100; toe.Value = 20; wid.Value = 20;
                    canSetModel = true;
                    break;
                case "model2":
                    wid.Enabled = true; hei.Enabled = true;
                    alt.Enabled = true; azimuth.Enabled = true;
                    angle.Enabled = true; toe.Enabled = true;
                    label1.Enabled = true; label2.Enabled = true;
                    label3.Enabled = true; label4.Enabled = true;
                    label5.Enabled = true; label6.Enabled = true;
                    canSetModel = false;
                    alt.Value = 10; angle.Value = 5; azimuth.Value = 0;
                    hei.Value = 50; toe.Value = 30; wid.Value = 50;
                    canSetModel = true;
                    break;
                case "model3":
                    wid.Enabled = true; bench.Enabled = true;
                    alt.Enabled = true; azimuth.Enabled = true;
                    angle.Enabled = true; 
                    label1.Enabled = true; label7.Enabled = true;                    
                    label4.Enabled = true; label5.Enabled = true; label6.Enabled = true;
                    canSetModel = false;
                    alt.Value = 10; angle.Value = 5; azimuth.Value = 0;
                    hei.Value = 50; wid.Value = 50; bench.Value = 20;
                    canSetModel = true;
                    break;
                case "model4":
                    wid.Enabled = true; azimuth.Enabled = true;
                    label1.Enabled = true; label6.Enabled = true;
                    canSetModel = false;
                    alt.Value = 10; angle.Value = 5; azimuth.Value = 0;
                    hei.Value = 50; wid.Value = 100; bench.Value = 20;
                    canSetModel = true;
                    break;
                case "model5":
                    wid.Enabled = true; hei.Enabled = true;
                    angle.Enabled = true; toe.Enabled = true; azimuth.Enabled = true; alt.Enabled = true;
                    wid2.Enabled = true;
                    alt2.Enabled = true; angle2.Enabled = true;
                    label1.Enabled = true; label2.Enabled = true;
                    label3.Enabled = true; label4.Enabled = true;
                    label5.Enabled = true; label6.Enabled = true; label9.Enabled = true;
                    canSetModel = false;
                    alt.Value = 10; alt2.Value = 10; angle.Value = 5; angle2.Value = 5; azimuth.Value = -90;
                    hei.Value = 50; toe.Value = 10; wid.Value = 10; wid2.Value = 10; bench.Value = 20;
                    canSetModel = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Grows the window one pixel at a time until the Cancel button's bottom edge is at least
        /// 50 pixels above the window's bottom edge. The loop is capped at 500 steps, so a layout
        /// that can never fit stops after adding 500 pixels.
        /// </summary>
        private void DefaultTerrainOptions_Load(object sender, EventArgs e)
        {
            int m = 0;
            while (buttonCancelate.Location.Y + buttonCancelate.Size.Height > this.Size.Height-50 && m < 500)
            {
                this.Size = new Size(this.Size.Width, this.Size.Height + 1);
                m++;
            }

            // StartVariableConditions gets the main window and this dialog before PerformClick.
            // PerformClick raises both click handlers, so model 1 is built and selected on load.
            xnaDefaultTerrain1.StartVariableConditions(this.Main,this);
            model1.PerformClick();
            xnaDefaultTerrain1.centralizeView();
        }

        /// <summary>
        /// When false, setModel returns at once. button_Click clears it while it writes a batch of
        /// preset values.
        /// </summary>
        bool canSetModel = true;
        /// <summary>
        /// Starts at 1 to match model1, the only button the designer highlights.
        /// </summary>
        int actualModel = 1;

        /// <summary>
        /// Rebuilds the whole preview from the current input values. Model 3 passes bench in place
        /// of height and toe, and model 4 passes only width and azimuth. If actualModel is outside
        /// 1 to 5, the empty list is still sent to triangulation.
        /// </summary>
        void setModel()
        {
            if (canSetModel == false) return;
            List<Vector3> Li = new List<Vector3>();
            switch (actualModel)
            {
                case 1:Li = DefaultTerrain.getDefaultTerrain1((float)wid.Value, (float)hei.Value, (float)angle.Value, (float)toe.Value, (float)azimuth.Value,(float)alt.Value);break;
                case 2:Li = DefaultTerrain.getDefaultTerrain2((float)wid.Value, (float)hei.Value, (float)angle.Value, (float)toe.Value, (float)azimuth.Value, (float)alt.Value);break;
                case 3:Li = DefaultTerrain.getDefaultTerrain3((float)wid.Value, (float)bench.Value,(float)angle.Value,  (float)azimuth.Value, (float)alt.Value);break;
                case 4:Li = DefaultTerrain.getDefaultTerrain4((float)wid.Value, (float)azimuth.Value); break;
                case 5:Li = DefaultTerrain.getDefaultTerrain5((float)wid.Value, (float)hei.Value, (float)angle.Value, (float)toe.Value, (float)azimuth.Value, (float)alt.Value, (float)wid2.Value, (float)alt2.Value, (float)angle2.Value); break;
            }

            xnaDefaultTerrain1.StartTriangulation(Li);
            // Points the camera target at the centre of the new points, then UpdateCamara applies
            // it.
            xnaDefaultTerrain1.target = Mathes.getCenterOfPoints(Li);
            xnaDefaultTerrain1.UpdateCamara();

        }

        /// <summary>
        /// Passing false disables panel1, and with it the five model buttons, so the model cannot
        /// be switched. Passing true re-enables them.
        /// </summary>
        public void waitTriangulate(bool value)
        {
            panel1.Enabled = value;
        }

        /// <summary>
        /// All thirteen numeric inputs share this handler, so any change rebuilds the whole model.
        /// </summary>
        private void numericUpDown6_ValueChanged(object sender, EventArgs e)
        {
            setModel();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Yes saves and then continues. No continues without saving. Cancel returns and leaves
            // the dialog open with nothing applied.
            DialogResult a = MessageBox.Show("Do you want to save your changes?", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if(a == DialogResult.Yes)
            {
                this.Main.save();
            }
            else if(a == DialogResult.Cancel)
            {
                return;
            }

            // Main's crest-and-toe backup is replaced with a new instance built from Main before
            // the new triangulation starts.
            Main.CrestAndToeBackUp1 = new CrestAndToe(Main);

            // Sends the preview's point list from xnaDefaultTerrain1, not a fresh copy of the
            // inputs. The result is whatever setModel last produced.
            Main.getTriangulationOperations().StartTriangulation(xnaDefaultTerrain1.ListOfPointsV3, new List<double> { 0, 0, 0 }, true, true, true);

            this.Close();
        }
    }
}
