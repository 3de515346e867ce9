/*
 * Serializable record holding one name string, stored as given with no checks.
 */
using System;

namespace dllWeldetixFileServer
{
    [Serializable]
    public class UserProject
    {
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
