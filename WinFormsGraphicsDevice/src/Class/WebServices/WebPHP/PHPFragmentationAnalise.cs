using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// The fragmentation analyses of the blast, as JSON.
    /// </summary>
    public class PHPFragmentationAnalise
    {
        public int BlastPlanId;
        public int Id;
        public string json;
    }
}
