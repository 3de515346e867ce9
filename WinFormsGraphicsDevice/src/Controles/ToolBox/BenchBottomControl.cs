using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.ToolBox
{
    /// <summary>
    /// Tool-box panel for the bench bottom: shown or hidden, and its colour (kept in the database
    /// by Configuration.BenchBottomColor).
    /// </summary>
    public class BenchBottomControl : ToolBoxPanel
    {
        private CheckBox checkBoxVisible;

        public BenchBottomControl(Main Main) : base(Main, "Bench bottom")
        {
            checkBoxVisible = new CheckBox { Text = "Show bench bottom", AutoSize = true };
            checkBoxVisible.Checked = Main.getBenchBottom() != null && Main.getBenchBottom().getVisible();
            checkBoxVisible.CheckedChanged += (s, e) =>
            {
                if (Main.getBenchBottom() != null)
                    Main.getBenchBottom().setVisible(checkBoxVisible.Checked);
            };
            body.Controls.Add(checkBoxVisible);
            body.Controls.Add(colorButton("Bench bottom color", Main.getConfiguration().BenchBottomColor, color => Main.getConfiguration().BenchBottomColor = color));
        }
    }
}
