using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Controles.ToolBox
{
    /// <summary>
    /// Tool-box panel for the grid of the 3D view: shown or hidden and its colour, kept in the
    /// database.
    /// </summary>
    public class GridControl : ToolBoxPanel
    {
        private CheckBox checkBoxShowGrid;

        public GridControl(Main Main) : base(Main, "Grid")
        {
            checkBoxShowGrid = new CheckBox { Text = "Show grid", AutoSize = true, Checked = Main.getConfiguration().ShowGrid };
            checkBoxShowGrid.CheckedChanged += (s, e) =>
            {
                Main.getConfiguration().ShowGrid = checkBoxShowGrid.Checked;
                DatabaseUpdate.updateGridInformation(Main);
            };
            body.Controls.Add(checkBoxShowGrid);
            body.Controls.Add(colorButton("Grid color", Main.getConfiguration().GridColor, color =>
            {
                Main.getConfiguration().GridColor = color;
                DatabaseUpdate.updateGridInformation(Main);
            }));
        }
    }
}
