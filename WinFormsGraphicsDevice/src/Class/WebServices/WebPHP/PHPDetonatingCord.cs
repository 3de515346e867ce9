using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// Detonating cord used by the blast: gramature, price, length used and cost.
    /// </summary>
    public class PHPDetonatingCord
    {
        public string name;
        public double gramature;
        public double price;
        public double qty;
        public double total;
    }
}
