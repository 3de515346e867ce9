/*
 * Both public constructors turn their caller into an Action that stores the chosen zone, so the
 * private constructor and the OK handler serve either caller alike. The list shows each zone's
 * label in the order of zones, or "Zone n" (counted from 1) for a zone with an empty label. The OK
 * button, Enter and a double-click all run the same handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Mouse_Class;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Asks which of several overlapping zones under a click is meant. OK hands the chosen zone to
    /// the caller (MouseEventsXNA.geometricZoneRadial, or DuplicatePolygon.Zone); closing without
    /// OK hands over nothing.
    /// </summary>
    public class SelectZone : Form
    {
        private readonly List<GeometricalZone> zones;
        private readonly Action<GeometricalZone> choose;
        private readonly ListBox listBoxZones = new ListBox();
        private readonly Button buttonOk = new Button { Text = "OK" };

        public SelectZone(List<GeometricalZone> zones, MouseEventsXNA mouseEvents) : this(zones, zone => mouseEvents.geometricZoneRadial = zone)
        {
        }

        public SelectZone(List<GeometricalZone> zones, DuplicatePolygon duplicatePolygon) : this(zones, zone => duplicatePolygon.Zone = zone)
        {
        }

        private SelectZone(List<GeometricalZone> zones, Action<GeometricalZone> choose)
        {
            this.zones = zones;
            this.choose = choose;
            Text = "Select zone";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(260, 200);
            listBoxZones.SetBounds(10, 10, 240, 140);
            // List positions match the indexes in zones, which the handler relies on to map the
            // selection back. For example, an unlabelled third zone shows as Zone 3.
            listBoxZones.Items.AddRange(zones.Select((z, i) => (object)(string.IsNullOrEmpty(z.label) ? "Zone " + (i + 1) : z.label)).ToArray());
            if (zones.Count > 0) listBoxZones.SelectedIndex = 0;
            listBoxZones.DoubleClick += buttonOk_Click;
            buttonOk.SetBounds(175, 162, 75, 26);
            buttonOk.Click += buttonOk_Click;
            AcceptButton = buttonOk;
            Controls.Add(listBoxZones);
            Controls.Add(buttonOk);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // A negative index means nothing is selected, as with an empty zones list. The dialog
            // then stays open and choose is not called.
            if (listBoxZones.SelectedIndex < 0) return;
            choose(zones[listBoxZones.SelectedIndex]);
            Close();
        }
    }
}
