using System.Collections.Generic;

namespace WinFormsGraphicsDevice.MWD_api.Model
{
    public interface IRoot
    {
        /// <summary>
        /// Get IDrp object.
        /// </summary>
        /// <returns>IDrp object.</returns>
        IDrp GetIdrp();

        /// <summary>
        /// Check type of file
        /// </summary>
        PlanOrQual GetPlanOrQual();
    }

    public interface IDrp
    {
        /// <summary>
        /// Get all holes from file.
        /// </summary>
        List<Hole> GetAllHoles();
    }

    /// <summary>
    /// None is last, so it is value 2 and not the enum default; an unset field reads as Plan.
    /// </summary>
    public enum PlanOrQual
    {
        Plan,
        Qual,
        None
    }
}
