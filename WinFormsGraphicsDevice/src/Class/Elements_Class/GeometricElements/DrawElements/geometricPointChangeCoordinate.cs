using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements
{
    /// <summary>
    /// Panel shown over the 3D view by a drawn point's "coordinates" menu item: the coordinates panel
    /// of the line tool's points, moving the drawn point, with its lines and zone, to the X, Y, Z typed in.
    /// </summary>
    public class geometricPointChangeCoordinate : arrowChangeCoordinate
    {
        public geometricPointChangeCoordinate(Main Main, DrawPoint drawPoint)
            : base(Main, drawPoint.sphere.Position, position =>
            {
                Main.UndoRedoClass.save();
                // The same colour and radius the point gets when a move ends (MouseEventsXNA.MouseUpLeft.cs).
                drawPoint.update(position, 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0));
                if (drawPoint.geometricalZone != null)
                {
                    drawPoint.geometricalZone.update(drawPoint.geometricalZone.Drawpoints);
                }
            })
        {
        }
    }
}
