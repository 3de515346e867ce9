using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// One extra detonator of a hole in the ED field.
    /// </summary>
    public class PHPExtraDetonator
    {
        public string DetonatorName;
        public double positionPercent;
        public int position;
        public double detonatingTime;

        /// <summary>
        /// The extra detonator this row describes: a copy of the catalogue detonator (First throws
        /// when the catalogue lacks it) carrying the row's time.
        /// </summary>
        public ExtraDetonator toExtraDetonator()
        {
            ExtraDetonator extraDetonator = new ExtraDetonator()
            {
                detonator = Main.GetInstance().AllDetonators.First(x => x.Name == DetonatorName).getCopy(),
                positionInsidePercent = positionPercent,
                position = position
            };
            extraDetonator.detonator.TimeInhole = detonatingTime;
            return extraDetonator;
        }
    }
}
