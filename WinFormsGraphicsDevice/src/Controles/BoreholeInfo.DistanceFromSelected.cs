/*
 * Pairs boreholes with their straight-line distance from the selected borehole and tests whether a
 * borehole lies on the line just before the selected one, while a small options class holds view
 * and increment settings.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class BoreholeInfo : Form
    {
        private (Borehole x, float distance) WithDistanceFromSelected(Borehole x)
        {
            // Vector3.Distance is Euclidean, so holes at (0,0,0) and (3,4,0) give 5.
            return (x, Vector3.Distance(x.Position, BoreholeSelected.Position));
        }

        private bool IsOnPreviousLine(Borehole x)
        {
            return x.LineNumber == BoreholeSelected.LineNumber - 1;
        }

        private bool IsOnPreviousLineForSpacing(Borehole x)
        {
            return x.LineNumber == BoreholeSelected.LineNumber - 1;
        }

        private (Borehole x, float distance) WithDistanceFromSelectedForSpacing(Borehole x)
        {
            return (x, Vector3.Distance(x.Position, BoreholeSelected.Position));
        }
    }

    public class boreholeInfoOptions
    {
        public string checkboxView = "1-1-1-0-1-1-1-0-1-1-1-1-1";
        public double burdenIncrement = 0.01;
        public double spacingIncrement = 0.01;
    }
}
