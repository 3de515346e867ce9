using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// An explosive name, the quantity a hole holds and its type (EaQ of a hole).
    /// </summary>
    public class nameAndQty
    {
        public string name;
        public double qty;
        public string mytype;
    }
}
