using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using netDxf;
using netDxf.Entities;

namespace WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements
{
    /// <summary>
    /// Exports one zone (the "Export" item of its radial menu): its corners in site coordinates
    /// (stored position plus the initial coordinates) as CSV rows "X;Y;Z", or as a closed DXF
    /// polyline on a layer named after the zone, as FileOperations.ExportPolygonDXF writes all
    /// zones.
    /// </summary>
    public class exportZones : Form
    {
        private readonly Main Main;
        private readonly GeometricalZone zone;
        private readonly RadioButton radioButtonCsv = new RadioButton { Text = "CSV (X;Y;Z)", Checked = true };
        private readonly RadioButton radioButtonDxf = new RadioButton { Text = "DXF polyline" };
        private readonly Button buttonExport = new Button { Text = "Export" };

        public exportZones(Main Main, GeometricalZone zone)
        {
            this.Main = Main;
            this.zone = zone;
            Text = "Export zone " + zone.label;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(230, 90);
            radioButtonCsv.SetBounds(10, 10, 200, 20);
            radioButtonDxf.SetBounds(10, 32, 200, 20);
            buttonExport.SetBounds(145, 58, 75, 26);
            buttonExport.Click += buttonExport_Click;
            Controls.Add(radioButtonCsv);
            Controls.Add(radioButtonDxf);
            Controls.Add(buttonExport);
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog save = new SaveFileDialog { Filter = radioButtonCsv.Checked ? "csv file|*.csv" : "dxf file|*.dxf" })
            {
                if (save.ShowDialog(this) != DialogResult.OK) return;
                var initial = Main.getConfiguration().getInitialCoordinates();
                var corners = zone.points.Select(p => new double[] { p.X + initial[0], p.Y + initial[1], p.Z + initial[2] }).ToList();
                if (radioButtonCsv.Checked)
                {
                    File.WriteAllLines(save.FileName, corners.Select(c => string.Join(";", c.Select(v => v.ToString("0.000", CultureInfo.InvariantCulture)))));
                }
                else
                {
                    DxfDocument dxf = new DxfDocument();
                    Polyline polyline = new Polyline(corners.Select(c => new netDxf.Vector3(c[0], c[1], c[2])).ToList(), true)
                    {
                        Color = new AciColor(Color.FromArgb(zone.mycolor.R, zone.mycolor.G, zone.mycolor.B)),
                        Layer = new netDxf.Tables.Layer(string.IsNullOrEmpty(zone.label) ? "Zone" : zone.label)
                    };
                    dxf.AddEntity(polyline);
                    dxf.Save(save.FileName, isBinary: false);
                }
            }
            Close();
        }
    }
}
