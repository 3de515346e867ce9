using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    /// <summary>
    /// The drill logs of a blast as the server returns them (getLayers): per hole its number and
    /// the intervals logged while drilling.
    /// </summary>
    public class ImportDrillLog
    {
        public class holeDrillLog
        {
            public int number { get; set; }
            public List<drillLogAux> layers { get; set; } = new List<drillLogAux>();
        }

        public List<holeDrillLog> holes { get; set; } = new List<holeDrillLog>();
    }
}
