using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// The drawn points of the blast, as JSON.
    /// </summary>
    public class PHPGeometricalDrawPoints
    {
        public int BlastPlanId;
        public int Id;
        public string json;
    }
}
