/*
 * Describes a plan: its name, creation version and bore holes.
 */
using System.Collections.Generic;

namespace TellaRio
{
    public class BlastPlan
    {
        //Plan Name
        public string name;
        //Save the version
        public string creationVersion;
        /// <summary>
        /// Left null by the constructor until assigned.
        /// </summary>
        public List<BoreHole> lstBoreHoles;

        public BlastPlan()
        {
            this.name = "";
            this.creationVersion = "";
        }
    }
}
