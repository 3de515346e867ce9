using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// The hole offsets of the blast, as JSON.
    /// </summary>
    public class PHPOffSetBoreholes
    {
        public int BlastPlanId;
        public int Id;
        public string json;
    }
}
