/*
 * Shows a dialog with one labelled text box per blast field, filled from the given blast. On OK it
 * parses the four numeric boxes and builds a fresh MeasurementBlasts that carries the edited text
 * and numbers, plus every untouched field copied from the original. It sends that copy through
 * MainMelbemex.updateBlastInMelbemex and writes the original blast object only when the answer is
 * not an error, so a refused update leaves the caller's object as it was. Cancel and Escape close
 * the dialog with DialogResult.Cancel and make no call.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Melbemex
{
    /// <summary>
    /// Edits the Melbemex blast a measurement belongs to (name, time of the event, description,
    /// position, charge per delay) and sends it back with MainMelbemex.updateBlastInMelbemex;
    /// the blast object of the dashboard keeps the new values only when the server accepts them.
    /// </summary>
    public class EditMeasurementPointMelbemex : Form
    {
        /// <summary>
        /// The caller's object. It is read to fill the boxes and written back only after a
        /// successful update, and the caller sees the change through this shared reference.
        /// </summary>
        private readonly MeasurementBlasts blast;
        private readonly Main Main;
        private readonly MelbemexDash MelbemexDash;
        private TextBox textBoxName, textBoxDate, textBoxDescription, textBoxOther, textBoxX, textBoxY, textBoxZ, textBoxQsam;

        public EditMeasurementPointMelbemex(MeasurementBlasts blast, Main Main, MelbemexDash MelbemexDash)
        {
            this.blast = blast;
            this.Main = Main;
            this.MelbemexDash = MelbemexDash;
            Text = "Melbemex blast";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(380, 300);

            // Running vertical position shared by every AddField call. Each call places its row at
            // top and moves it down 30 pixels, so eight fields end at 12 + 8 * 30 = 252, and the
            // buttons sit at 260.
            int top = 12;
            textBoxName = AddField("Name", blast.Name, ref top);
            textBoxDate = AddField("Date and time", blast.DateTimeOfEvent, ref top);
            textBoxDescription = AddField("Description", blast.Description, ref top);
            textBoxOther = AddField("Other information", blast.OtherInformation, ref top);
            textBoxX = AddField("X", ToText(blast.X), ref top);
            textBoxY = AddField("Y", ToText(blast.Y), ref top);
            textBoxZ = AddField("Z", ToText(blast.Z), ref top);
            textBoxQsam = AddField("Charge per delay (kg)", ToText(blast.Qsam), ref top);

            Button ok = new Button() { Left = 212, Top = top + 8, Width = 75, Text = "OK" };
            Button cancel = new Button() { Left = 293, Top = top + 8, Width = 75, Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += buttonOk_Click;
            Controls.Add(ok);
            Controls.Add(cancel);
            // Enter runs buttonOk_Click through AcceptButton. The Cancel button's DialogResult
            // closes the dialog by itself, so it needs no handler.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private TextBox AddField(string label, string value, ref int top)
        {
            Controls.Add(new Label() { Left = 12, Top = top + 3, Width = 140, Text = label });
            // A null value shows as an empty box, and an empty box is saved back as an empty
            // string, not null, for the text fields.
            TextBox textBox = new TextBox() { Left = 158, Top = top, Width = 210, Text = value ?? "" };
            Controls.Add(textBox);
            top += 30;
            return textBox;
        }

        private static string ToText(double? value)
        {
            // Invariant culture always writes a dot, so 12.5 becomes "12.5". A missing value
            // becomes an empty box, which TryRead reads back as null.
            return value.HasValue ? value.Value.ToString(CultureInfo.InvariantCulture) : "";
        }

        /// <summary>
        /// An empty box clears the value; text that is not a number (with a dot or a comma)
        /// refuses the edit.
        /// </summary>
        private static bool TryRead(TextBox textBox, out double? value)
        {
            value = null;
            if (textBox.Text.Trim() == "")
            {
                return true;
            }
            // A comma is turned into a dot before parsing, so "12,5" and "12.5" both read as 12.5.
            // Text with both, such as "1,250.5", becomes "1.250.5" and fails.
            if (double.TryParse(textBox.Text.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
            {
                value = number;
                return true;
            }
            return false;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The reads stop at the first box that fails, so one message covers all four boxes.
            // Nothing is sent, and the dialog stays open so the user can correct the value.
            if (!TryRead(textBoxX, out double? x) || !TryRead(textBoxY, out double? y) || !TryRead(textBoxZ, out double? z) || !TryRead(textBoxQsam, out double? qsam))
            {
                MessageBox.Show(this, "Please write numbers in X, Y, Z and charge per delay.");
                return;
            }
            MeasurementBlasts edited = new MeasurementBlasts()
            {
                Id = blast.Id,
                PrjId = blast.PrjId,
                Name = textBoxName.Text,
                DateTimeOfEvent = textBoxDate.Text,
                TimeBeforeAfterInSeconds = blast.TimeBeforeAfterInSeconds,
                Description = textBoxDescription.Text,
                OtherInformation = textBoxOther.Text,
                X = x,
                Y = y,
                Z = z,
                CoordinateSystemId = blast.CoordinateSystemId,
                Radius = blast.Radius,
                Qsam = qsam,
                WeldeTixId = blast.WeldeTixId,
                lat = blast.lat,
                lgt = blast.lgt,
                MeasureValues = blast.MeasureValues
            };
            getMeasurementBlasts answer = new MainMelbemex(Main).updateBlastInMelbemex(edited);
            if (answer.command == "error")
            {
                MessageBox.Show(this, string.IsNullOrEmpty(answer.type) ? "Was not possible to update the blast." : answer.type);
                return;
            }
            // Only the fields the form edits are copied back; the rest of blast was never changed.
            blast.Name = edited.Name;
            blast.DateTimeOfEvent = edited.DateTimeOfEvent;
            blast.Description = edited.Description;
            blast.OtherInformation = edited.OtherInformation;
            blast.X = x;
            blast.Y = y;
            blast.Z = z;
            blast.Qsam = qsam;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
