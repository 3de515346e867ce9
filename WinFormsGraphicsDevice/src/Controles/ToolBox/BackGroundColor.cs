using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Controles.ToolBox
{
    /// <summary>
    /// Tool-box panel for the colour behind the 3D view (the sky colour), kept in the database.
    /// </summary>
    public class BackGroundColor : ToolBoxPanel
    {
        public BackGroundColor(Main Main) : base(Main, "Background")
        {
            body.Controls.Add(colorButton("Background color", Main.getConfiguration().getSkyColor(), color =>
            {
                Main.getConfiguration().setSkyColor(color);
                DatabaseUpdate.updateSkyColor(color);
            }));
        }
    }
}
