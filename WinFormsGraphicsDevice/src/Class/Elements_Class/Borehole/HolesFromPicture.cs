/*
 * Places a set of imported hole positions over the terrain by moving their centroid onto a chosen
 * point while keeping their relative layout. initialize must run first: it records the holes'
 * centroid and a copy of them flattened to Z = 0, then centres them on the triangulation's vertex
 * centroid. Later updateCenter calls move the group again from that stored copy.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public class HolesFromPicture
    {
        private Main Main;
        private List<Vector3> holes = new List<Vector3>();

        private List<Vector3> holesBackup = new List<Vector3>();
        public Vector3 centerHoles;
        public Vector3 Center;
        public List<Vector3> Holes
        {
            get { return holes; }
            set { holes = value; }
        }

        public double lengthHole = 10;
        public bool useTool = true;
        public HolesFromPicture(Main Main)
        {
            this.Main = Main;
        }
        public void initialize()
        {
            try
            {
                Main.getXNA().getCamera().centralizeView(Main.getXNA());
                this.Main.getXNA().Focus();
                Vector3 firstCenter = Mathes.getCenterOfPoints(Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
                centerHoles = Mathes.getCenterOfPoints(holes);
                holesBackup = holes.Select(x => new Vector3(x.X, x.Y, 0)).ToList();
                updateCenter(firstCenter);
            }
            catch { }
        }
        public void updateCenter(Vector3 v3)
        {
            try
            {
                for (int i = 0; i < holesBackup.Count; i++)
                {
                    // Each hole becomes v3 plus its offset from the original centroid. With
                    // centerHoles (5, 5, 0), a backup hole (7, 5, 0) and v3 (100, 200, 30), the
                    // result is (102, 200, 30).
                    Vector3 difference = holesBackup[i] - centerHoles;
                    // holes must be at least as long as holesBackup. Otherwise the swallowed
                    // exception stops the loop part way and Center is not updated.
                    holes[i] = v3 + difference;
                    
                }
                Center = v3;
            }
            catch { }
        }
    }
}
