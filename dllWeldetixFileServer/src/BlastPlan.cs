/*
 * Serializable record of three strings, each stored as given, null included, with no checks.
 */
using System;

namespace dllWeldetixFileServer
{
    [Serializable]
    public class BlastPlan
    {
        /// <summary>
        /// Runtime serialization records private fields by name, so renaming these changes the
        /// stored form.
        /// </summary>
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string opitVersion;
        public string OpitVersion
        {
            get { return opitVersion; }
            set { opitVersion = value; }
        }

        private string algorithmVersion;
        public string AlgorithmVersion
        {
            get { return algorithmVersion; }
            set { algorithmVersion = value; }
        }
    }
}
