using System;
using System.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Mouse_Class;

namespace WinFormsGraphicsDevice.Controles.ToolBox
{
    /// <summary>
    /// The small panels the tool box opens over the 3D view (background, bench bottom, timing,
    /// holes, grid): a title bar that drags the panel, a close button and a body for the
    /// settings, the way ControlLightingControl and ControlTerrainColor are built.
    /// </summary>
    public class ToolBoxPanel : UserControl
    {
        protected Main Main;
        protected Panel panel1;
        protected Label label1;
        protected Button buttonClose;
        protected FlowLayoutPanel body;
        private Point firstPoint;

        public ToolBoxPanel(Main Main, string title)
        {
            this.Main = Main;
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = Color.White;
            Size = new Size(200, 130);

            panel1 = new Panel { Name = "panel1", Dock = DockStyle.Top, Height = 22, BackColor = Color.White };
            label1 = new Label { Name = "label1", Text = title, AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            buttonClose = new Button { Text = "X", Dock = DockStyle.Right, Width = 22, FlatStyle = FlatStyle.Flat };
            buttonClose.FlatAppearance.BorderSize = 0;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(buttonClose);
            body = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(6) };
            Controls.Add(body);
            Controls.Add(panel1);

            buttonClose.Click += (s, e) => Dispose();
            panel1.MouseDown += C_MouseDown;
            label1.MouseDown += C_MouseDown;
            panel1.MouseMove += panel1_MouseMove;
            label1.MouseMove += panel1_MouseMove;
            label1.MouseLeave += (s, e) => panel1.BackColor = label1.BackColor = Color.White;
            MouseDown += (s, e) => BringToFront();
        }

        private void C_MouseDown(object sender, MouseEventArgs e)
        {
            BringToFront();
            firstPoint = Main.getXNA().PointToClient(((Control)sender).PointToScreen(new Point(e.X, e.Y)));
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            panel1.BackColor = label1.BackColor = Color.LightBlue;
            MouseEventsXNA.MoveControlUser(e, sender, firstPoint, this, Main.getXNA());
        }

        /// <summary>
        /// Lets the mouse handlers of the 3D view set the drag anchor.
        /// </summary>
        public void setFirstPoint(Point p)
        {
            firstPoint = p;
        }

        /// <summary>
        /// A button that shows a colour and lets the user pick another one.
        /// </summary>
        protected Button colorButton(string text, Microsoft.Xna.Framework.Color color, Action<Microsoft.Xna.Framework.Color> setColor)
        {
            Button button = new Button { Text = text, Width = 180, BackColor = Color.FromArgb(color.R, color.G, color.B) };
            button.Click += (s, e) =>
            {
                using (ColorDialog colorDialog = new ColorDialog { Color = button.BackColor })
                {
                    if (colorDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        button.BackColor = colorDialog.Color;
                        setColor(new Microsoft.Xna.Framework.Color(colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B));
                    }
                }
            };
            return button;
        }
    }
}
