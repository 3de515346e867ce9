/*
 * Builds four vertices of one colour around a centre and the twelve indices that join them into
 * the four triangles of a tetrahedron. GetIndex offsets those indices so the vertex lists of
 * several instances can be appended into one shared list.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

using XNAControl=WinFormsGraphicsDevice.XNAControl;

namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    public class Cube
    {
        private List<XNAControl.VertexPositionColorNormal> VPCN;
        public Cube(Vector3 posi, float rad, Color color)
        {
            VPCN = new List<XNAControl.VertexPositionColorNormal>();

            var points = new List<Vector3>();

            points.AddRange(getCube(posi, rad));
            
            for (int i = 0; i < points.Count; i++)
            {
                // Every vertex gets the same normal, -UnitZ, whichever triangle it belongs to.
                VPCN.Add(new XNAControl.VertexPositionColorNormal() { Position = points[i], Normal = -Vector3.UnitZ, Color = color });
            }
        } 
        /// <summary>
        /// Obtiene los vertexs
        /// </summary>
        public List<XNAControl.VertexPositionColorNormal> getVertexPosition()
        {
            return VPCN;
        }
        private List<Vector3> getCube(Vector3 position, float radio)
        {
            // Three points lie in the plane position.Z - radio/2 and one sits at position.Z +
            // radio/2; radio 2 at the origin gives (-2,-2,-1), (2,-2,-1), (0,2,-1) and (0,0,1).
            return new List<Vector3>()
            {
                position+new Vector3(-radio,-radio,-radio/2),
                position+new Vector3(radio,-radio,-radio/2),
                position+new Vector3(0,radio,-radio/2),
                position+new Vector3(0,0,radio/2)
            };
        }
        public List<int> GetIndex(int position)
        {
            List<int> Index = new List<int>();

            Index.AddRange(new List<int>() { 0, 1, 2, 0, 1, 3, 0, 2, 3, 1, 2, 3 });

            // Each index is shifted by four per earlier instance, so position 2 turns 0..3 into
            // 8..11, the vertices appended third.
            return Index.Select(x => x + (position * 4)).ToList();
        }
    }
}
