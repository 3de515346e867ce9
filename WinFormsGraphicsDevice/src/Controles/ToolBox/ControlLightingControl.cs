/*
 * Edits the sun lighting settings (radius, vertical angle and horizontal value) live through three
 * sliders, then either saves them to the database or rolls them back. The constructor builds the
 * UI, loads the current configuration into the sliders and keeps copies of it before live updates
 * are turned on. Each slider change then writes straight into Main's configuration. Close restores
 * the kept copies unless OK was pressed, in which case it saves the current values. Dragging the
 * title area moves the panel over the XNA surface, starting from the point captured on mouse down.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Mouse_Class;
using WinFormsGraphicsDevice.Properties;

namespace WinFormsGraphicsDevice.Controles.ToolBox
{
    #region Importaciones

    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using WinFormsGraphicsDevice.Class.Mouse_Class;
    using WinFormsGraphicsDevice.Class.Database;

    #endregion Importaciones

    public class ControlLightingControl : System.Windows.Forms.UserControl
    {
        Main Main;
        /// <summary>
        /// Configuration values as they were when the panel opened; Close writes them back when OK
        /// was not pressed.
        /// </summary>
        float radio, vertical, horizontal;
        /// <summary>
        /// startChanges stays false until startConditions finishes, so ValueChanged events raised
        /// while sliders get their designer defaults or loaded values do not overwrite the
        /// configuration. Only buttonOk sets confirmChanges.
        /// </summary>
        bool confirmChanges, startChanges;
        Point firstPoint;
        IContainer components;
        Panel panel1;
        Button buttonClose;
        Label label1;
        Button buttonOk;
        Button buttonCancelate;
        Panel panel2;
        Label label4;
        Label label3;
        Label label2;
        DevComponents.DotNetBar.Controls.Line line1;
        DevComponents.DotNetBar.Controls.Slider sliderRadio;
        DevComponents.DotNetBar.Controls.Slider sliderVertical;
        DevComponents.DotNetBar.Controls.Slider sliderHorizontal;
        Label label5;

        public ControlLightingControl(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            startConditions();

            // Covers direct children and their children, so a click on any of them brings the
            // panel to the front. Any of these named label1 or panel1 also records the drag start
            // point.
            foreach (Control c in Controls)
            {
                c.MouseDown += new MouseEventHandler(focused);

                if (c.Name == "label1" || c.Name == "panel1") c.MouseDown += new MouseEventHandler(C_MouseDown);

                foreach (Control d in c.Controls)
                {
                    if (d.Name == "label1" || d.Name == "panel1") d.MouseDown += new MouseEventHandler(C_MouseDown);
                    d.MouseDown += new MouseEventHandler(focused);
                }
            }

            MouseDown += new MouseEventHandler(focused);
        }

        void C_MouseDown(object sender, MouseEventArgs e)
        {
            // Maps the click position, taken as relative to panel1, into the XNA control's client
            // coordinates for MoveControlUser to use as the drag origin.
            firstPoint = Main.getXNA().PointToClient(panel1.PointToScreen(new Point(e.X, e.Y)));
        }

        void focused(object sender, EventArgs e)
        {
            this.BringToFront();

        }

        void startConditions()
        {
            // The radius is stored on the slider in tenths, so a radius of 1.5 becomes slider
            // value 15; angle values are truncated to whole numbers.
            sliderRadio.Value = (int)(Main.getConfiguration().getSunRadio() * 10);
            sliderVertical.Value = (int)(Main.getConfiguration().getSunVerticalAngle());
            sliderHorizontal.Value = (int)Main.getConfiguration().getSunHorizontal();

            // Kept as floats so the exact original values are restored, not the truncated slider
            // values.
            radio = Main.getConfiguration().getSunRadio();
            vertical = Main.getConfiguration().getSunVerticalAngle();
            horizontal = Main.getConfiguration().getSunHorizontal();

            startChanges = true;
        }

        void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        void label1_MouseMove(object sender, MouseEventArgs e)
        {
            label1.BackColor = Color.LightBlue;
            panel1.BackColor = Color.LightBlue;

            MouseEventsXNA.MoveControlUser(e, sender, firstPoint, this, Main.getXNA());
        }

        void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            label1.BackColor = Color.LightBlue;
            panel1.BackColor = Color.LightBlue;

            MouseEventsXNA.MoveControlUser(e, sender, firstPoint, this, Main.getXNA());
        }

        void setValues()
        {
            if (!startChanges) return;

            // Reverses the tenths scale: a slider value of 15 gives a radius of 1.5. The radius
            // slider's minimum of 1 keeps the radius at 0.1 or above.
            Main.getConfiguration().setSunRadio((float)sliderRadio.Value / 10);
            Main.getConfiguration().setSunVerticalAngle(sliderVertical.Value);
            Main.getConfiguration().setSunHorizontal(sliderHorizontal.Value);
        }

        void sliderHorizontal_ValueChanged(object sender, EventArgs e)
        {
            setValues();
        }

        void sliderVertical_ValueChanged(object sender, EventArgs e)
        {
            setValues();
        }

        void sliderRadio_ValueChanged(object sender, EventArgs e)
        {
            setValues();
        }

        void Close()
        {
            if (!confirmChanges)
            {
                Main.getConfiguration().setSunRadio(radio);
                Main.getConfiguration().setSunVerticalAngle(vertical);
                Main.getConfiguration().setSunHorizontal(horizontal);
            }
            else
            {
                // The configuration already holds the slider values because setValues ran on every
                // change, so its current values are what gets saved.
                DatabaseUpdate.updateConfiguration("ligthradio", 0, "", Main.getConfiguration().getSunRadio());
                DatabaseUpdate.updateConfiguration("ligthvertical", 0, "", Main.getConfiguration().getSunVerticalAngle());
                DatabaseUpdate.updateConfiguration("ligthhorizontal", 0, "", Main.getConfiguration().getSunHorizontal());
            }

            // Runs after either branch, so the panel is disposed whether it was cancelled or
            // confirmed.
            Dispose();
        }

        void buttonOk_Click(object sender, EventArgs e)
        {
            confirmChanges = true;
            Close();
        }

        void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }      

        /// <summary>
        /// Lets outside code set the drag origin that the mouse-move handlers pass to
        /// MoveControlUser.
        /// </summary>
        public void setFirstPoint(Point p)
        {
            firstPoint = p;
        }

        /// <summary>
        /// Clears the highlight set by the mouse-move handlers; label1 and panel1 both use this
        /// handler.
        /// </summary>
        void label1_MouseLeave(object sender, EventArgs e)
        {
            label1.BackColor = Color.White;
            panel1.BackColor = Color.White;
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the slider ranges: radius minimum 1, vertical 1 to 90, horizontal up to 360. The
        /// default values set here raise ValueChanged, but setValues ignores them because
        /// startChanges is still false.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ControlLightingControl));
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            this.panel2 = new Panel();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.line1 = new DevComponents.DotNetBar.Controls.Line();
            this.sliderRadio = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderVertical = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderHorizontal = new DevComponents.DotNetBar.Controls.Slider();
            this.label5 = new Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Name = "panel1";
            this.panel1.MouseLeave += new System.EventHandler(this.label1_MouseLeave);
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = Color.FromArgb(64, 64, 64);
            this.label1.Name = "label1";
            this.label1.MouseLeave += new System.EventHandler(this.label1_MouseLeave);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label1_MouseMove);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.ForeColor = Color.FromArgb(64, 64, 64);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            resources.ApplyResources(this.buttonCancelate, "buttonCancelate");
            this.buttonCancelate.ForeColor = Color.FromArgb(64, 64, 64);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.line1);
            this.panel2.Controls.Add(this.sliderRadio);
            this.panel2.Controls.Add(this.sliderVertical);
            this.panel2.Controls.Add(this.sliderHorizontal);
            this.panel2.Name = "panel2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = Color.FromArgb(64, 64, 64);
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = Color.FromArgb(64, 64, 64);
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = Color.FromArgb(64, 64, 64);
            this.label2.Name = "label2";
            // 
            // line1
            // 
            resources.ApplyResources(this.line1, "line1");
            this.line1.ForeColor = Color.DarkGray;
            this.line1.Name = "line1";
            // 
            // sliderRadio
            // 
            resources.ApplyResources(this.sliderRadio, "sliderRadio");
            this.sliderRadio.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sliderRadio.LabelVisible = false;
            this.sliderRadio.Minimum = 1;
            this.sliderRadio.Name = "sliderRadio";
            this.sliderRadio.SliderOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.sliderRadio.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sliderRadio.Value = 10;
            this.sliderRadio.ValueChanged += new System.EventHandler(this.sliderRadio_ValueChanged);
            // 
            // sliderVertical
            // 
            resources.ApplyResources(this.sliderVertical, "sliderVertical");
            this.sliderVertical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sliderVertical.LabelVisible = false;
            this.sliderVertical.Maximum = 90;
            this.sliderVertical.Minimum = 1;
            this.sliderVertical.Name = "sliderVertical";
            this.sliderVertical.SliderOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.sliderVertical.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sliderVertical.Value = 1;
            this.sliderVertical.ValueChanged += new System.EventHandler(this.sliderVertical_ValueChanged);
            // 
            // sliderHorizontal
            // 
            resources.ApplyResources(this.sliderHorizontal, "sliderHorizontal");
            this.sliderHorizontal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sliderHorizontal.LabelVisible = false;
            this.sliderHorizontal.Maximum = 360;
            this.sliderHorizontal.Name = "sliderHorizontal";
            this.sliderHorizontal.SliderOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.sliderHorizontal.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sliderHorizontal.Value = 90;
            this.sliderHorizontal.ValueChanged += new System.EventHandler(this.sliderHorizontal_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = Color.FromArgb(64, 64, 64);
            this.label5.Name = "label5";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BackColor = Color.Transparent;
            this.buttonClose.BackgroundImage = Resources.cruz1;
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatAppearance.MouseDownBackColor = Color.LightBlue;
            this.buttonClose.FlatAppearance.MouseOverBackColor = Color.LightBlue;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // ControlLightingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(224, 224, 224);
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panel1);
            this.Name = "ControlLightingControl";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
