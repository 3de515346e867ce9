/*
 * Builds an n-by-n grid of cells over the XY bounding box of a set of vertex positions, and files
 * each index triple into every cell its XY extent covers, so that getIndex can later map a point
 * to a cell. The constructor runs calculate at once. Positions must be non-empty and index must
 * hold whole triples of valid indices, or the LINQ and list calls throw. Z is ignored throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    public class SuperBox
    {
        double minX;
        double minY;
        double maxX;
        double maxY;

        /// <summary>
        /// Cell width and height. Both are positive because the padded extent is at least 2.
        /// </summary>
        double stepX;
        double stepY;

        int n;
        List<int> index = new List<int>();
        List<Microsoft.Xna.Framework.Vector3> positions = new List<Microsoft.Xna.Framework.Vector3>();
        public List<List<Box>> boxes = new List<List<Box>>();
        public SuperBox(List<int> index, List<Microsoft.Xna.Framework.Vector3> positions, int n =40) 
        {
            this.index = index;
            this.positions = positions;
            this.n = n;
            this.calculate();
        }
        public void calculate() 
        {
            // The one-unit padding keeps the largest coordinate strictly below the last cell edge,
            // so floor never yields n. Example: X from 0 to 38 gives minX -1 and width 40, which
            // with n 40 makes stepX 1.
            this.minX = positions.Min(x => x.X) - 1;
            this.minY = positions.Min(x => x.Y) - 1;
            this.maxX = positions.Max(x => x.X) + 1;
            this.maxY = positions.Max(x => x.Y) + 1;
            double width = this.maxX - this.minX;
            double height = this.maxY - this.minY;

            this.stepX = width / this.n;
            this.stepY = height / this.n;
            for (int i = 0; i < this.n; i++) 
            {
                // Outer lists step along Y and inner entries step along X.
                this.boxes.Add(new List<Box>());
                for (int j = 0; j < this.n; j++)
                {
                    this.boxes.Last().Add(new Box(this.minX + j * this.stepX, this.minY + i * this.stepY, this.minX + this.stepX * (j+1), this.minY + this.stepY * (i+1)));
                }
            }

            for (int u = 0; u < this.index.Count; u+=3) 
            {
                int ia = this.index[u];
                int ib = this.index[u + 1];
                int ic = this.index[u + 2];
                var a =this.positions[ia];
                var b = this.positions[ib];
                var c = this.positions[ic];
                var l = new List<Microsoft.Xna.Framework.Vector3>() { a, b, c };
                var max_x = l.Max(x => x.X);
                var min_x = l.Min(x => x.X);
                var max_y = l.Max(x => x.Y);
                var min_y = l.Min(x => x.Y);
                // Cell range comes from the triangle's XY extent. In the example above, X from 2.5
                // to 4.2 gives floor(3.5)=3 through floor(5.2)=5.
                int firts_x = (int)Math.Floor(((min_x - this.minX) / this.stepX));
                int last_x = (int)Math.Floor(((max_x - this.minX) / this.stepX));
                int firts_y = (int)Math.Floor(((min_y - this.minY) / this.stepY));
                int last_y = (int)Math.Floor(((max_y - this.minY) / this.stepY));
                for (int i = firts_x; i <= last_x; i++) 
                {
                    for (int k = firts_y; k <= last_y; k++)
                    {
                        // A triangle spanning several cells is stored in each of them, so the same
                        // triple can appear many times.
                        this.boxes[i][k].Triangles.Add(new Triangle() { A = ia, B = ib, C = ic });
                    }
                        
                }

            }

        }
        public Tuple<bool, string, int, int> getIndex(Microsoft.Xna.Framework.Vector3 position) 
        {
            try 
            {
                double x = position.X;
                double y = position.Y;

                // This uses the same floor mapping as the triangle binning, so x 2.5 gives i 3 in
                // the example. Points outside the padded box land outside 0..n-1 and are reported
                // as a failure with zero indices.
                int i = (int)Math.Floor((x - this.minX) / this.stepX);
                int j = (int)Math.Floor((y - this.minY) / this.stepY);
                if (i >= 0 && j >= 0 && i < this.n && j < this.n)
                {
                    return new Tuple<bool, string, int, int>(true, "", i, j);
                }
                else
                {
                    return new Tuple<bool, string, int, int>(false, "index out", 0, 0);
                }
            } 
            catch (Exception e) 
            {
                // Any exception becomes a failed result carrying its message instead of
                // propagating.
                return new Tuple<bool, string, int, int>(false, e.Message, 0, 0);
            }
        }
    }
    public class Box
    {
        public double minX;
        public double minY;
        public double maxX;
        public double maxY;
        /// <summary>
        /// Filled by SuperBox.calculate with the triangles whose index range includes this cell.
        /// </summary>
        public List<Triangle> Triangles = new List<Triangle>();
        public Box(double minX, double minY, double maxX, double maxY) 
        {
            this.minX = minX;
            this.minY = minY;
            this.maxX = maxX;
            this.maxY = maxY;
        }
    }
    public class Triangle 
    {
        /// <summary>
        /// These are indices into the positions list the grid was built from.
        /// </summary>
        public int A { get; set; }
        public int B { get; set; }
        public int C { get; set; }
    }
}
