/*
 * Result holder for a PPV charge calculation: a success flag starting true, positions with PPV
 * values, and integer indices.
 */
using System.Collections.Generic;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;
namespace WinFormsGraphicsDevice.Class.Triangulation
{
    public class resultTriangulationForPPVChargeCalculation
    {
        public bool isOk = true;
        public List<positionAndPPV> ListPositionAndPPV = new List<positionAndPPV>();
        public List<int> index = new List<int>();
    }
}
