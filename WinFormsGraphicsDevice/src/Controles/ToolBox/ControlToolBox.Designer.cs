using System;
using System.Linq;
using System.Management.Instrumentation;
using Microsoft.Xna.Framework;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Mouse_Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Controles.ToolBox;

namespace WinFormsGraphicsDevice.Controles.ToolBox
{
    public class ControlToolBox : UserControl
    {
        Main Main;

        public ControlToolBox(Main Main)
        {
            this.Main = Main;
            InitializeComponent();

            foreach (Control A in Controls)
            {
                A.MouseDown += focused;

                if (A.Name == "panel1")
                {
                    A.MouseDown += C_MouseDown;
                }

                foreach (Control B in A.Controls)
                {
                    if (B.Name == "panel1")
                    {
                        B.MouseDown += C_MouseDown;

                    }

                    B.MouseDown += focused;
                }
            }

            this.MouseDown += focused;
        }

        private void focused(Object sender, EventArgs e)
        {
            this.BringToFront();
        }

        private System.Drawing.Point firstPoint;
        public bool RulerChecked;
        public Button ButtonRuler
        {
            get { return buttonRuler; }
            set { buttonRuler = value; }
        }

        private void C_MouseDown(Object sender, MouseEventArgs e)
        {
            firstPoint = Main.getXNA().PointToClient(this.panel1.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            panel1.BackColor = System.Drawing.Color.LightBlue;
            MouseEventsXNA.MoveControlUser(e, sender, firstPoint, this, Main.getXNA());
        }

        private void buttonSun_Click(object sender, EventArgs e)
        {

            for (int i = 0; i < Main.getXNA().Controls.Count; i++)
            {
                if (Main.getXNA().Controls[i].GetType() == typeof(ControlLightingControl))
                {
                    Main.getXNA().Controls[i].Dispose();
                }
            }

            ControlLightingControl cl = new ControlLightingControl(Main);
            cl.Location = new System.Drawing.Point(150, 150);
            Main.getXNA().Controls.Add(cl);
            cl.BringToFront();
            Main.getXNA().Focus();

        }
        private void buttonTerrainColor_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Main.getXNA().Controls.Count; i++)
            {
                if (Main.getXNA().Controls[i].GetType() == typeof(ControlTerrainColor))
                {
                    Main.getXNA().Controls[i].Dispose();
                }
            }

            ControlTerrainColor cl = new ControlTerrainColor(Main);
            cl.Location = new System.Drawing.Point(150, 150);
            Main.getXNA().Controls.Add(cl);
            cl.BringToFront();
            Main.getXNA().Focus();


        }

        private void panel1_MouseLeave(object sender, EventArgs e)
        {
            panel1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Main.getXNA().Controls.Count; i++)
            {
                if (Main.getXNA().Controls[i].GetType() == typeof(BackGroundColor))
                {
                    Main.getXNA().Controls[i].Dispose();
                }
            }

            BackGroundColor bc = new BackGroundColor(Main);
            bc.Location = new System.Drawing.Point(150, 150);
            Main.getXNA().Controls.Add(bc);
            bc.BringToFront();
            Main.getXNA().Focus();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Main.getXNA().Controls.Count; i++)
            {
                if (Main.getXNA().Controls[i].GetType() == typeof(BenchBottomControl))
                {
                    Main.getXNA().Controls[i].Dispose();
                }
            }

            BenchBottomControl bc = new BenchBottomControl(Main);
            bc.Location = new System.Drawing.Point(150, 150);
            Main.getXNA().Controls.Add(bc);
            bc.BringToFront();
            Main.getXNA().Focus();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            Main.getXNA().getCamera().centralizeView(Main.getXNA());
            Main.getXNA().Focus();

        }

        private void buttonTimingControl_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Main.getXNA().Controls.Count; i++)
            {
                if (Main.getXNA().Controls[i].GetType() == typeof(TimingControl))
                {
                    Main.getXNA().Controls[i].Dispose();
                }
            }

            TimingControl bc = new TimingControl(Main);
            bc.Location = new System.Drawing.Point(150, 150);
            Main.getXNA().Controls.Add(bc);
            bc.BringToFront();
            Main.getXNA().Focus();
        }

        private void buttonHoleControl_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Main.getXNA().Controls.Count; i++)
            {
                if (Main.getXNA().Controls[i].GetType() == typeof(HoleControl))
                {
                    Main.getXNA().Controls[i].Dispose();
                }
            }

            HoleControl bc = new HoleControl(Main);
            bc.Location = new System.Drawing.Point(150, 150);
            Main.getXNA().Controls.Add(bc);
            bc.BringToFront();
            Main.getXNA().Focus();
        }

        public void setFirstPoint(System.Drawing.Point p)
        {
            firstPoint = p;
        }


        private void button2_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button.ToString() == "Right")
            {
                Main.getBenchBottom().setVisible(!Main.getBenchBottom().getVisible());
            }
        }

        private void buttonTerrainColor_MouseDown(object sender, MouseEventArgs e)
        {
            try {
                if (e.Button.ToString() == "Right")
                {
                    var transparency = Main.getConfiguration().getTransparency();

                    if (transparency < 0.0001f)
                        Main.getConfiguration().setTransparency(0.5f);
                    else if (transparency <= (0.49f))
                        Main.getConfiguration().setTransparency(0);
                    else if (Math.Abs(transparency - 0.5) < 0.0001f)
                        Main.getConfiguration().setTransparency(1);
                    else if (Math.Abs(transparency - 0.51) < 0.0001f)
                        Main.getConfiguration().setTransparency(0);
                    else if (transparency < 1)
                        Main.getConfiguration().setTransparency(1);
                    else
                        Main.getConfiguration().setTransparency(0.51f);
                }
            } catch { }
        }

        private void buttonGrid_Click(object sender, EventArgs e)
        {
            try { 
                for (int i = 0; i < Main.getXNA().Controls.Count; i++)
                {
                    if (Main.getXNA().Controls[i].GetType() == typeof(GridControl))
                    {
                        Main.getXNA().Controls[i].Dispose();
                    }
                }

                GridControl bc = new GridControl(Main);
                bc.Location = new System.Drawing.Point(150, 150);
                Main.getXNA().Controls.Add(bc);
                bc.BringToFront();
                Main.getXNA().Focus();
            } catch { }

        }

        private void buttonGrid_MouseDown(object sender, MouseEventArgs e)
        {
            try { 
                if (e.Button.ToString() == "Right")
                {
                    if (Main.getConfiguration().ShowGrid)
                    {
                        Main.getConfiguration().ShowGrid = false;
                    }
                    else
                    {
                        Main.getConfiguration().ShowGrid = true;
                    }
                }
                DatabaseUpdate.updateGridInformation(Main);
            } catch { }
        }

        private void buttonRuler_Click(object sender, EventArgs e)
        {
            try { 
                RulerChecked = RulerChecked == false ? true : false;
                if (RulerChecked)
                {
                    ButtonRuler.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
                    Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.Ruler);
                    Main.getConfiguration().ShowRuler = true;
                    Main.getConfiguration().ShowRulerLabel = true;
                    ControlLayers.configurationsToDatabase(Main);
                    Main.ControlLayers1.updateCheck();

                }
                else
                {
                    ButtonRuler.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                    Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
                }
                Main.getXNA().Focus();
            } catch { }
        }

        public void setRuler(bool value)
        {
            RulerChecked = value;
            if (RulerChecked)
            {
                ButtonRuler.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            }
            else
            {
                ButtonRuler.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            try { 
            var rows1 = Main.getTerrain().BoreholesList.Where(x => x.LineNumber == 1).ToList();
            if (rows1.Count == 0)
            {
                return;
            }
          
            var pos1 =
                new Vector3((float)rows1.Average(x => x.Position.X),
                    (float)rows1.Average(x => x.Position.Y),
                    (float)rows1.Average(x => x.Position.Z));
            var pos2 = new Vector3((float)rows1.Average(x => x.PositionBurden.X),
                           (float)rows1.Average(x => x.PositionBurden.Y),
                           (float)rows1.Average(x => x.PositionBurden.Z)) - pos1;
            pos2 = new Vector3(pos2.X, pos2.Y, 0);
            if (pos2.Length() < 0.01f)
            {
                return;
            }
            pos2.Normalize();
            var dir = Vector3.Cross(pos2, Vector3.UnitZ);
            dir.Normalize();


            if (Main.getConfiguration().getPespectiveOrOrthographic() == Configuration.VisionPespectiveOrthographic.Pespective)
            {
                    Main.setPerspectiveOrOrthogonal(Configuration.VisionPespectiveOrthographic.Pespective);
            }

            float averageLength = (float)rows1.Average(x => x.Length);

            pos1 = new Vector3(pos1.X, pos1.Y, pos1.Z - averageLength / 2);
           
            Main.getXNA().MouseEvents.animateCamSideView(pos1, dir, 20);

            }
            catch (Exception)
            {

            }
           
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonSun;
        private System.Windows.Forms.Button buttonTerrainColor;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button buttonGrid;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonHoleControl;
        private System.Windows.Forms.Button buttonTimingControl;
        private System.Windows.Forms.Button buttonRuler;
        private System.Windows.Forms.Button button3;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlToolBox));
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.button3 = new System.Windows.Forms.Button();
            this.buttonRuler = new System.Windows.Forms.Button();
            this.buttonTimingControl = new System.Windows.Forms.Button();
            this.buttonHoleControl = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.buttonGrid = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonTerrainColor = new System.Windows.Forms.Button();
            this.buttonSun = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.panel1.MouseLeave += new System.EventHandler(this.panel1_MouseLeave);
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.cruz1;
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.buttonClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightBlue;
            this.buttonClose.Name = "buttonClose";
            this.toolTip1.SetToolTip(this.buttonClose, resources.GetString("buttonClose.ToolTip"));
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.CenterBench;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.button3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.button3.Name = "button3";
            this.toolTip1.SetToolTip(this.button3, resources.GetString("button3.ToolTip"));
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // buttonRuler
            // 
            resources.ApplyResources(this.buttonRuler, "buttonRuler");
            this.buttonRuler.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.regua;
            this.buttonRuler.FlatAppearance.BorderSize = 0;
            this.buttonRuler.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.buttonRuler.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonRuler.Name = "buttonRuler";
            this.toolTip1.SetToolTip(this.buttonRuler, resources.GetString("buttonRuler.ToolTip"));
            this.buttonRuler.UseVisualStyleBackColor = true;
            this.buttonRuler.Click += new System.EventHandler(this.buttonRuler_Click);
            // 
            // buttonTimingControl
            // 
            resources.ApplyResources(this.buttonTimingControl, "buttonTimingControl");
            this.buttonTimingControl.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.edit_delay;
            this.buttonTimingControl.FlatAppearance.BorderSize = 0;
            this.buttonTimingControl.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.buttonTimingControl.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonTimingControl.Name = "buttonTimingControl";
            this.toolTip1.SetToolTip(this.buttonTimingControl, resources.GetString("buttonTimingControl.ToolTip"));
            this.buttonTimingControl.UseVisualStyleBackColor = true;
            this.buttonTimingControl.Click += new System.EventHandler(this.buttonTimingControl_Click);
            // 
            // buttonHoleControl
            // 
            resources.ApplyResources(this.buttonHoleControl, "buttonHoleControl");
            this.buttonHoleControl.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.hole_edit;
            this.buttonHoleControl.FlatAppearance.BorderSize = 0;
            this.buttonHoleControl.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.buttonHoleControl.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonHoleControl.Name = "buttonHoleControl";
            this.toolTip1.SetToolTip(this.buttonHoleControl, resources.GetString("buttonHoleControl.ToolTip"));
            this.buttonHoleControl.UseVisualStyleBackColor = true;
            this.buttonHoleControl.Click += new System.EventHandler(this.buttonHoleControl_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.centralizar;
            this.button4.FlatAppearance.BorderSize = 0;
            this.button4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.button4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.button4.Name = "button4";
            this.toolTip1.SetToolTip(this.button4, resources.GetString("button4.ToolTip"));
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // buttonGrid
            // 
            resources.ApplyResources(this.buttonGrid, "buttonGrid");
            this.buttonGrid.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.grid__1_;
            this.buttonGrid.FlatAppearance.BorderSize = 0;
            this.buttonGrid.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.buttonGrid.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonGrid.Name = "buttonGrid";
            this.toolTip1.SetToolTip(this.buttonGrid, resources.GetString("buttonGrid.ToolTip"));
            this.buttonGrid.UseVisualStyleBackColor = true;
            this.buttonGrid.Click += new System.EventHandler(this.buttonGrid_Click);
            this.buttonGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGrid_MouseDown);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.bench_bottom;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.button2.Name = "button2";
            this.toolTip1.SetToolTip(this.button2, resources.GetString("button2.ToolTip"));
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.button2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button2_MouseDown);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.cor_background;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.button1.Name = "button1";
            this.toolTip1.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonTerrainColor
            // 
            resources.ApplyResources(this.buttonTerrainColor, "buttonTerrainColor");
            this.buttonTerrainColor.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.terrain_layer_control;
            this.buttonTerrainColor.FlatAppearance.BorderSize = 0;
            this.buttonTerrainColor.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.buttonTerrainColor.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonTerrainColor.Name = "buttonTerrainColor";
            this.toolTip1.SetToolTip(this.buttonTerrainColor, resources.GetString("buttonTerrainColor.ToolTip"));
            this.buttonTerrainColor.UseVisualStyleBackColor = true;
            this.buttonTerrainColor.Click += new System.EventHandler(this.buttonTerrainColor_Click);
            this.buttonTerrainColor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonTerrainColor_MouseDown);
            // 
            // buttonSun
            // 
            resources.ApplyResources(this.buttonSun, "buttonSun");
            this.buttonSun.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.sol;
            this.buttonSun.FlatAppearance.BorderSize = 0;
            this.buttonSun.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.buttonSun.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonSun.Name = "buttonSun";
            this.toolTip1.SetToolTip(this.buttonSun, resources.GetString("buttonSun.ToolTip"));
            this.buttonSun.UseVisualStyleBackColor = true;
            this.buttonSun.Click += new System.EventHandler(this.buttonSun_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panel2.Name = "panel2";
            this.toolTip1.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panel3.Name = "panel3";
            this.toolTip1.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
            // 
            // ControlToolBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.button3);
            this.Controls.Add(this.buttonRuler);
            this.Controls.Add(this.buttonTimingControl);
            this.Controls.Add(this.buttonHoleControl);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.buttonGrid);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonTerrainColor);
            this.Controls.Add(this.buttonSun);
            this.Name = "ControlToolBox";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
