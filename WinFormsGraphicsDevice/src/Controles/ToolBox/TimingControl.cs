using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Controles.ToolBox
{
    /// <summary>
    /// Tool-box panel for the timing labels of the 3D view: the colours of the nominal and of the
    /// cumulative delays, kept in the database.
    /// </summary>
    public class TimingControl : ToolBoxPanel
    {
        public TimingControl(Main Main) : base(Main, "Timing")
        {
            startConditions();
        }

        /// <summary>
        /// Shows the colours the configuration holds now (ControlLayers calls it after a change).
        /// </summary>
        public void startConditions()
        {
            body.Controls.Clear();
            body.Controls.Add(colorButton("Nominal delay color", Main.getConfiguration().NominalDelayColor, color =>
            {
                Main.getConfiguration().NominalDelayColor = color;
                DatabaseUpdate.updateNominalDelayColor(color);
            }));
            body.Controls.Add(colorButton("Cumulative delay color", Main.getConfiguration().CumulativeDelayColor, color =>
            {
                Main.getConfiguration().CumulativeDelayColor = color;
                DatabaseUpdate.updateCumulativeDelayColor(color);
            }));
        }
    }
}
