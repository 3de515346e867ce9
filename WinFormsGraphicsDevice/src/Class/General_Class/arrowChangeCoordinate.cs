/*
 * Edits one point's position through three text boxes in site coordinates. The constructor adds
 * the configuration's initial coordinates to the stored position for display. OK parses the boxes,
 * subtracts the same offsets, passes the result to the move callback and disposes the panel. The
 * public constructor binds move to updating the arrow and refreshing LineControlBox, while the
 * protected one accepts any callback. firstPoint, set by the title's MouseDown or by
 * setFirstPoint, is the anchor MoveControlUser drags from.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// Panel shown over the 3D view by a line-tool point's "coordinates" menu item: it shows the
    /// point in site coordinates (stored position plus the initial coordinates) and moves the
    /// point to the X, Y, Z typed in. MouseEventsXNA drags it around the view.
    /// </summary>
    public class arrowChangeCoordinate : UserControl
    {
        private readonly Main Main;
        /// <summary>
        /// Receives the new position in stored coordinates. It runs at most once per panel, because
        /// OK disposes the panel right after the call.
        /// </summary>
        private readonly Action<Microsoft.Xna.Framework.Vector3> move;
        private readonly TextBox textBoxX = new TextBox();
        private readonly TextBox textBoxY = new TextBox();
        private readonly TextBox textBoxZ = new TextBox();
        private readonly Button buttonOk = new Button { Text = "OK" };
        private readonly Button buttonClose = new Button { Text = "Close" };
        private readonly Label labelTitle = new Label { Text = "Coordinates", Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = Color.Gainsboro };
        private Point firstPoint;

        public arrowChangeCoordinate(Main Main, arrow arrow)
            : this(Main, arrow.sphere.Position, position => { arrow.update(position); Main.LineControlBox.update(); })
        {
        }

        /// <summary>move gets the typed position in stored coordinates (site less the initial coordinates).</summary>
        protected arrowChangeCoordinate(Main Main, Microsoft.Xna.Framework.Vector3 position, Action<Microsoft.Xna.Framework.Vector3> move)
        {
            this.Main = Main;
            this.move = move;
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = Color.White;
            Size = new Size(190, 145);
            // The title bar drags the panel over the 3D view, as the other panels there do.
            labelTitle.MouseDown += (s, e) => { BringToFront(); firstPoint = Main.getXNA().PointToClient(labelTitle.PointToScreen(new Point(e.X, e.Y))); };
            labelTitle.MouseMove += (s, e) => WinFormsGraphicsDevice.Class.Mouse_Class.MouseEventsXNA.MoveControlUser(e, s, firstPoint, this, Main.getXNA());
            Controls.Add(labelTitle);
            // Rows start below the 20-pixel title and step down 27 pixels: X at 28, Y at 55, Z at
            // 82, which leaves the buttons at 109.
            int y = 28;
            foreach (var (label, box) in new[] { ("X", textBoxX), ("Y", textBoxY), ("Z", textBoxZ) })
            {
                Controls.Add(new Label { Text = label, Location = new Point(8, y + 3), AutoSize = true });
                box.Location = new Point(30, y);
                box.Width = 150;
                Controls.Add(box);
                y += 27;
            }
            buttonOk.Location = new Point(30, y);
            buttonClose.Location = new Point(105, y);
            buttonOk.Width = buttonClose.Width = 70;
            buttonOk.Click += buttonOk_Click;
            // Disposes the panel without calling move, so the point keeps its position.
            buttonClose.Click += (s, e) => Dispose();
            Controls.Add(buttonOk);
            Controls.Add(buttonClose);

            var initial = Main.getConfiguration().getInitialCoordinates();
            // Example: a stored X of 12.5 with an initial X of 400000 shows as 400012.500.
            // Formatting uses the current culture, as the parsing on OK does.
            textBoxX.Text = (position.X + initial[0]).ToString("0.000", CultureInfo.CurrentCulture);
            textBoxY.Text = (position.Y + initial[1]).ToString("0.000", CultureInfo.CurrentCulture);
            textBoxZ.Text = (position.Z + initial[2]).ToString("0.000", CultureInfo.CurrentCulture);
        }

        public void setFirstPoint(Point p)
        {
            firstPoint = p;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // All three boxes must parse before anything moves. A single bad box shows the message
            // and leaves the panel open for correction.
            if (!double.TryParse(textBoxX.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double x)
                || !double.TryParse(textBoxY.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double y)
                || !double.TryParse(textBoxZ.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double z))
            {
                MessageBox.Show("Enter a number for X, Y and Z.");
                return;
            }
            var initial = Main.getConfiguration().getInitialCoordinates();
            // Subtracting the initial coordinates undoes the display offset, so 400012.5 typed for
            // X becomes 12.5. The doubles are narrowed to float here.
            move(new Microsoft.Xna.Framework.Vector3((float)(x - initial[0]), (float)(y - initial[1]), (float)(z - initial[2])));
            Dispose();
        }
    }
}
