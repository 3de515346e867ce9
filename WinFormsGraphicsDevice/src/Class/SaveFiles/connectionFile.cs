/*
 * Serializable connection record with a detonator name and two borehole ints, all plain get/set
 * with no checks, so zero, negative or equal values are stored as given.
 */
using System;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    [Serializable]
    public class connectionFile
    {
        private string detonatorName;
        private int borehole1;
        private int borehole2;

        public string DetonatorName
        {
            get { return detonatorName; }
            set { detonatorName = value; }
        }
        public int Borehole1
        {
            get { return borehole1; }
            set { borehole1 = value; }
        }
        public int Borehole2
        {
            get { return borehole2; }
            set { borehole2 = value; }
        }
    }
}
