using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// The drawn lines of the blast, as JSON.
    /// </summary>
    public class PHPGeometricalDrawLines
    {
        public int BlastPlanId;
        public int Id;
        public string json;
    }
}
