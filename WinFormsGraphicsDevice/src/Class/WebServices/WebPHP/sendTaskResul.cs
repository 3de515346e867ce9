using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// The server's answer to a help-desk ticket.
    /// </summary>
    public class sendTaskResul
    {
        public string result;
    }
}
