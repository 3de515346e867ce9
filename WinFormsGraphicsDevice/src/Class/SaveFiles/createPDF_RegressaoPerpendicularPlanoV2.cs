using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    /// <summary>
    /// Perpendicular projection of points onto a regression line in plan (X, Y).
    /// </summary>
    public class createPDF_RegressaoPerpendicularPlanoV2
    {
        /// <summary>
        /// The line y = a + b·x as (a, b, 0), as Mathes.RegresionMMQ2D returns it.
        /// </summary>
        public Vector3 regressao;

        /// <summary>
        /// The foot of the perpendicular from the point to the line, in plan; Z is kept.
        /// </summary>
        public Vector3 calcularRegressao(Vector3 point)
        {
            float a = regressao.X;
            float b = regressao.Y;
            float x = (point.X + b * (point.Y - a)) / (1 + b * b);
            return new Vector3(x, a + b * x, point.Z);
        }
    }
}
