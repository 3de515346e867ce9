// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.MathHelper.
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Only these members of XNA's MathHelper exist.
    /// </summary>
    public static class MathHelper
    {
        public const float Pi = (float)Math.PI;
        public const float PiOver2 = (float)(Math.PI / 2.0);
        public const float PiOver4 = (float)(Math.PI / 4.0);

        public static float ToRadians(float degrees)
        {
            return degrees * ((float)Math.PI / 180f);
        }
    }
}
