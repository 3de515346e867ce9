/*
 * Names a project and holds its plans.
 */
using System.Collections.Generic;

namespace TellaRio
{
    public class Project
    {
        //Project Name
        public string name;
        //Plans inside a project
        public List<BlastPlan> lstBlastPlans;

        public Project()
        {
            this.name = "";

            // Starts empty, so plans can be added at once.
            this.lstBlastPlans = new List<BlastPlan>();
        }
    }
}
