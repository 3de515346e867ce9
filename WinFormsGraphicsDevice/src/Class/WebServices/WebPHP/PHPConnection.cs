using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// A surface connection between two holes, by hole numbers and detonator name.
    /// </summary>
    public class PHPConnection
    {
        public int BId;
        public int B1;
        public int B2;
        public int Ch;
        public int Cto;
        public int DId;
        public int El;
        public int Id;
        public string DN;
    }
}
