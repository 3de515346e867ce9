/*
 * Links boreholes one after another as the cursor passes over them, chaining each newly hit
 * borehole to the previous one.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice.Class.Mouse_Class
{
    public class MouseMove
    {
        /// <summary>
        /// Between calls this holds at most one borehole, the anchor for the next connection.
        /// </summary>
        private List<Borehole> boreholeToAddConnector = new List<Borehole>();

        public List<Borehole> BoreholeToAddConnector { get => boreholeToAddConnector; set => boreholeToAddConnector = value; }

        public void tryAddConnector(Point e, Main Main, Vector3 position)
        {
            // Only boreholes in the spatial cell for this position are tested.
            List<Borehole> boxHolesSelected = Main.getXNA().MouseEvents.MouseBoxDivision.GetHoles(position);
            for (int i = 0; i < boxHolesSelected.Count; i++)
            {
                // A hit is within 10 of the screen point e.
                if (boxHolesSelected[i].verifyIntersectionTollerance(e, 10))
                {
                    // The first hit becomes the anchor and is not connected yet.
                    if (boreholeToAddConnector.Count == 0)
                        boreholeToAddConnector.Add(boxHolesSelected[i]);
                    else if (boreholeToAddConnector[0] != boxHolesSelected[i])
                    {
                        // With anchor A and a new hit B the list is [A, B]; after connecting, B
                        // becomes the anchor, so a hit on the anchor itself is skipped.
                        boreholeToAddConnector.Add(boxHolesSelected[i]);
                        Connection.tryConnectWithoutCalculation(boreholeToAddConnector, Main);
                        boreholeToAddConnector[0] = boreholeToAddConnector[1];
                        boreholeToAddConnector.RemoveAt(1);
                    }
                }
            }
        }
    }
}
