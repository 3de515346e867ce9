/*
 * Bore hole record holding an integer blastPlan, zero by default.
 */
namespace TellaRio
{
    public class BoreHole
    {
        public int blastPlan;

        public BoreHole()
        {
            this.blastPlan = 0;
        }
    }
}
