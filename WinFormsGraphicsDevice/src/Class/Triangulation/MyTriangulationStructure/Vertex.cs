/*
 * A mesh point that carries its position, its index in the shared vertex list, its neighbours, an
 * optional normal and colour, and an optional list of triangles. Triangulation code indexes the
 * shared list through getPositionInList and rewrites neighbours through getAdjacents, setAdjacents
 * and addAdjacents. getCopy gives a snapshot that later edits to the original do not reach.
 */
using System.Collections.Generic;
using System.Linq;

namespace WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure
{
    /// <summary>
    /// Neighbours are stored as positions, not indexes, so moving a vertex leaves stale neighbour
    /// entries in the other vertexes.
    /// </summary>
    public class Vertex
    {
        Microsoft.Xna.Framework.Vector3 normal;
        bool usecolor;
        Microsoft.Xna.Framework.Color color;
        private Microsoft.Xna.Framework.Vector3 position { get; set; }

        private List<Microsoft.Xna.Framework.Vector3> adjacentsVector3 { get; set; }

        /// <summary>
        /// Merge code uses this as the index into the shared vertex list and writes it into
        /// triangle index lists, so it has to equal the vertex's real position there.
        /// </summary>
        private int positionInList { get; set; }

        private List<Triangle> triangles { get; set; }

        /// <summary>
        /// The adjacency list is kept by reference, so the caller's list and this vertex share
        /// changes.
        /// </summary>
        public Vertex(Microsoft.Xna.Framework.Vector3 position, List<Microsoft.Xna.Framework.Vector3> adjacents, int positionInList)
        {
            this.position = position;
            this.adjacentsVector3 = adjacents;
            this.positionInList = positionInList;
        }

        public Vertex(Microsoft.Xna.Framework.Vector3 position, int positionInList)
        {
            this.position = position;
            this.adjacentsVector3 = new List<Microsoft.Xna.Framework.Vector3>();
            this.positionInList = positionInList;

        }

        /// <summary>
        /// Deep copy: the neighbour positions and triangles are new objects. A null triangles list
        /// stays null in the copy.
        /// </summary>
        public Vertex getCopy()
        {
            // The second constructor allocates an empty neighbour list, which the next steps
            // replace with copies.
            Vertex copy = new Vertex(new Microsoft.Xna.Framework.Vector3(this.position.X, this.position.Y, this.position.Z), this.positionInList);
            copy.normal = this.normal;
            copy.usecolor = this.usecolor;
            copy.color = this.color;

            copy.adjacentsVector3 = (from x in this.adjacentsVector3
                                               select new Microsoft.Xna.Framework.Vector3(x.X, x.Y, x.Z)).ToList();
            if(triangles != null)
            {
                // Each new Triangle gets only A, B and C set from the old one.
                copy.triangles = (from x in this.triangles
                                  select new Triangle { A = x.A, B = x.B, C = x.C}).ToList();
            }

            return copy;
        }
        public Microsoft.Xna.Framework.Vector3 Normal { get => normal; set => normal = value; }
        public bool Usecolor { get => usecolor; set => usecolor = value; }
        public Microsoft.Xna.Framework.Color Color { get => color; set => color = value; }

        /// <summary>
        /// Returns null until addTriangles or setTriangles is called.
        /// </summary>
        public List<Triangle> getTriangles()
        {
            return triangles;
        }

       

        public void addTriangles(Triangle t)
        {
            if(this.triangles == null)
            {
                // The list is created on the first add, so getTriangles stays null until then.
                this.triangles = new List<Triangle>();
            }
            this.triangles.Add(t);
        }

        public void setTriangles(List<Triangle> t)
        {
            this.triangles = t;
        }

        public Microsoft.Xna.Framework.Vector3 getPosition()
        {
            return this.position;
        }

        public void setPosition(Microsoft.Xna.Framework.Vector3 position)
        {
            this.position = position;
        }

        public List<Microsoft.Xna.Framework.Vector3> getAdjacents()
        {
            // This is the live list, not a copy, so code that adds to or iterates it sees every
            // later change to this vertex.
            return this.adjacentsVector3;
        }


        public void addAdjacents(List<Microsoft.Xna.Framework.Vector3> adjacents)
        {
            // AddRange does not check for duplicates, so adding an existing neighbour stores it
            // twice.
            this.adjacentsVector3.AddRange(adjacents);
        }

        public void setAdjacents(List<Microsoft.Xna.Framework.Vector3> adjacents)
        {
            // Only the reference is swapped, so a list taken earlier from getAdjacents no longer
            // tracks this vertex.
            this.adjacentsVector3 = adjacents;

        }

        public int getPositionInList()
        {
            return this.positionInList;
        }

        public void setPositionInList(int positionInList)
        {
            // Changing this without moving the vertex in the shared list makes index lookups
            // return a different vertex.
            this.positionInList = positionInList;
        }

    }

}
