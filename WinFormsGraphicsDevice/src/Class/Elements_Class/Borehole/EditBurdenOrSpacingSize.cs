using System;
using System.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice.Controles.EditBurdenAndSpacing
{
    /// <summary>
    /// Sets the size of a hole's burden (or spacing): the burden point is put at that horizontal
    /// distance from the collar, in the direction it has now, on the terrain, and the hole then
    /// keeps that point as burdenSpacingLocation does. Closing without OK puts the point back.
    /// </summary>
    public class EditBurdenOrSpacingSize : Form
    {
        private readonly Main Main;
        private readonly Borehole borehole;
        private readonly bool isBurden;
        private readonly Vector3 initialPosition;
        private readonly bool initialUseVector;
        private readonly NumericUpDown numericSize = new NumericUpDown { DecimalPlaces = 2, Minimum = 0.01m, Maximum = 1000m, Increment = 0.1m };
        private readonly Button buttonOk = new Button { Text = "OK" };
        private readonly Button buttonCancel = new Button { Text = "Cancel" };
        private bool accepted;

        public EditBurdenOrSpacingSize(Main Main, bool isBurden, Borehole borehole)
        {
            this.Main = Main;
            this.isBurden = isBurden;
            this.borehole = borehole;
            initialPosition = isBurden ? borehole.PositionBurden : borehole.PositionSpacing;
            initialUseVector = isBurden ? borehole.UseBurdenVectorPosition : borehole.UseSpacingVectorPostion;

            Text = isBurden ? "Burden size" : "Spacing size";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(230, 80);
            Controls.Add(new Label { Text = isBurden ? "Burden (m)" : "Spacing (m)", Location = new Point(10, 14), AutoSize = true });
            numericSize.SetBounds(100, 10, 120, 22);
            numericSize.Value = Math.Min(numericSize.Maximum, Math.Max(numericSize.Minimum, (decimal)(isBurden ? borehole.Burden : borehole.Spacing)));
            numericSize.ValueChanged += numericSize_ValueChanged;
            buttonOk.SetBounds(65, 45, 75, 26);
            buttonCancel.SetBounds(145, 45, 75, 26);
            buttonOk.Click += (s, e) => { accepted = true; Close(); };
            buttonCancel.Click += (s, e) => Close();
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.Add(numericSize);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            FormClosing += EditBurdenOrSpacingSize_FormClosing;
        }

        private void numericSize_ValueChanged(object sender, EventArgs e)
        {
            Vector2 collar = new Vector2(borehole.Position.X, borehole.Position.Y);
            Vector2 direction = new Vector2(initialPosition.X, initialPosition.Y) - collar;
            // A burden point on the collar has no direction to scale along.
            if (direction.Length() < 1e-6f) return;
            direction.Normalize();
            Vector2 target = collar + direction * (float)numericSize.Value;
            FindAltitud.boolPlusPosition find = FindAltitud.GetXyzPosition(Main, new Vector3(target.X, target.Y, 0));
            if (!find.founded) return;
            if (isBurden)
            {
                borehole.UseBurdenVectorPosition = true;
                borehole.PositionBurden = find.position;
            }
            else
            {
                borehole.UseSpacingVectorPostion = true;
                borehole.PositionSpacing = find.position;
            }
        }

        private void EditBurdenOrSpacingSize_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (accepted) return;
            if (isBurden)
            {
                borehole.PositionBurden = initialPosition;
                borehole.UseBurdenVectorPosition = initialUseVector;
            }
            else
            {
                borehole.PositionSpacing = initialPosition;
                borehole.UseSpacingVectorPostion = initialUseVector;
            }
        }
    }
}
