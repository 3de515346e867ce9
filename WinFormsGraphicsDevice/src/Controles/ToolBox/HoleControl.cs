using System;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Controles.ToolBox
{
    /// <summary>
    /// Tool-box panel for the hole texts of the 3D view: their size (Configuration.BoreholeSizeText,
    /// the "borehoeinfosize" setting).
    /// </summary>
    public class HoleControl : ToolBoxPanel
    {
        private NumericUpDown numericSizeText;
        private bool startChanges;

        public HoleControl(Main Main) : base(Main, "Holes")
        {
            body.Controls.Add(new Label { Text = "Text size", AutoSize = true });
            numericSizeText = new NumericUpDown { Minimum = 1, Maximum = 100, Width = 80 };
            numericSizeText.ValueChanged += numericSizeText_ValueChanged;
            body.Controls.Add(numericSizeText);
            startConditions();
        }

        /// <summary>
        /// Shows the size the configuration holds now (ControlLayers calls it after a change).
        /// </summary>
        public void startConditions()
        {
            startChanges = false;
            numericSizeText.Value = Math.Max(numericSizeText.Minimum, Math.Min(numericSizeText.Maximum, Main.getConfiguration().BoreholeSizeText));
            startChanges = true;
        }

        private void numericSizeText_ValueChanged(object sender, EventArgs e)
        {
            if (!startChanges) return;
            Main.getConfiguration().BoreholeSizeText = (int)numericSizeText.Value;
            DatabaseUpdate.updateConfiguration("borehoeinfosize", (int)numericSizeText.Value);
        }
    }
}
