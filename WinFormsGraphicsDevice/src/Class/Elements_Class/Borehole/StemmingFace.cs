/*
 * Builds vertex and triangle index lists for three small solid symbols, each sized from a
 * diameter. Each getSymbol method places points in the XY plane relative to 0.7 of the radius and
 * adds copies shifted 0.1 back along Z, making a thin slab. The matching getIndex method lists
 * triangles as index triples into that exact vertex order, so each pair must be used and changed
 * together.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public class StemmingFace
    {
        /// <summary>
        /// Each diagonal direction is normalized before scaling, so every corner sits 0.7 × radius
        /// from the origin; diameter 2 gives radius 1 and P1 ≈ (-0.495, 0.495, 0). The back corners
        /// are stored as copies of P1, P2, P4, P3 in that order.
        /// </summary>
        public static List<Vector3> getSymbolDual(float diameter)
        {
            float radio = diameter / 2f;
            //primera cara
            Vector3 P1 = new Vector3(-1, 1,0);
            P1.Normalize();
            Vector3 P2 = new Vector3(-1, -1, 0);
            P2.Normalize();
            Vector3 P3 = new Vector3(1, 1, 0);
            P3.Normalize();
            Vector3 P4 = new Vector3(1, -1, 0);
            P4.Normalize();
            P1 *= radio * 0.7f;
            P2 *= radio * 0.7f;
            P3 *= radio * 0.7f;
            P4 *= radio * 0.7f;
            //segunda cara
            Vector3 P5 = P1 + new Vector3(0, 0, -0.1f);
            Vector3 P6 = P2 + new Vector3(0, 0, -0.1f);
            Vector3 P7 = P4 + new Vector3(0, 0, -0.1f);
            Vector3 P8 = P3 + new Vector3(0, 0, -0.1f);
            return new List<Vector3>() {P1, P2, P3, P4, P5, P6, P7, P8 };
        }
        /// <summary>
        /// Ten triangles over the eight getSymbolDual vertices. Index i + 4 is the back copy of
        /// front vertex i, except that 6 is behind 3 and 7 is behind 2, following the swapped back
        /// order.
        /// </summary>
        public static List<int> getIndexDual()
        {
            return new List<int>() { 0, 4, 1, 4, 5, 1,//cara 1
                                        1, 5, 3, 5, 6, 3,
                                        2, 3, 7, 7, 3, 6,
                                        0, 2, 4, 4, 2, 7,//cara2
                                        4, 5, 7, 5, 7, 6};
        }
        /// <summary>
        /// Triangle variant with two upper diagonal corners and one straight below, all at 0.7 ×
        /// radius. Indices 3, 4 and 5 are the back copies of 0, 1 and 2 in the same order.
        /// </summary>
        public static List<Vector3> getSymbolInhole(float diameter)
        {
            float radio = diameter / 2f;
            //primera cara
            Vector3 P1 = new Vector3(-1, 1, 0);
            P1.Normalize();
            Vector3 P2 = new Vector3(1, 1, 0);
            P2.Normalize();
            Vector3 P3 = new Vector3(0, -1, 0);
            P3.Normalize();
            P1 *= radio * 0.7f;
            P2 *= radio * 0.7f;
            P3 *= radio * 0.7f;
            Vector3 P4 = P1 + new Vector3(0, 0, -0.1f);
            Vector3 P5 = P2 + new Vector3(0, 0, -0.1f);
            Vector3 P6 = P3 + new Vector3(0, 0, -0.1f);
            return new List<Vector3>() { P1, P2, P3, P4, P5, P6 };
        }
        public static List<int> getIndexInhole()
        {
            return new List<int>() { 0, 1, 3, 3, 1, 4,//cara 1
                                        0, 2, 3, 2, 3, 5,
                                        2, 1, 5, 5, 1, 4,
                                        3, 4, 5};
        }

        /// <summary>
        /// Two blocks side by side. The first runs from the left corners P1 and P2 to 0.4 × radius
        /// further along +X. The second starts 0.2 × radius past P3 and is 0.4 × radius wide and
        /// 0.2 × radius tall. For diameter 2: P3 ≈ (-0.095, 0.495, 0), P9 ≈ (0.105, 0.495, 0) and
        /// P10 ≈ (0.105, 0.295, 0).
        /// </summary>
        public static List<Vector3> getSymbolElectronic(float diameter)
        {
            float radio = diameter / 2f;
            //primera cara
            Vector3 P1 = new Vector3(-1, 1, 0);
            P1.Normalize();
            Vector3 P2 = new Vector3(-1, -1, 0);
            P2.Normalize();
            Vector3 P3, P4;
            P3 = P4 = new Vector3();
               
            P1 *= radio * 0.7f;
            P2 *= radio * 0.7f;
            P3 = P1 + Vector3.UnitX * radio * 0.4f;
            P4 = P2 + Vector3.UnitX * radio * 0.4f;
            //segunda cara
            Vector3 P5 = P1 + new Vector3(0, 0, -0.1f);
            Vector3 P6 = P2 + new Vector3(0, 0, -0.1f);
            Vector3 P7 = P4 + new Vector3(0, 0, -0.1f);
            Vector3 P8 = P3 + new Vector3(0, 0, -0.1f);

            Vector3 P9 = P3 + Vector3.UnitX * radio * 0.2f;
            Vector3 P10 = P9 + new Vector3(0, -1, 0) * radio * 0.2f;
            Vector3 P11 = P9 + Vector3.UnitX * radio * 0.4f;
            Vector3 P12 = P10 + Vector3.UnitX * radio * 0.4f;
            Vector3 P13 = P9 + new Vector3(0, 0, -0.1f);
            Vector3 P14 = P10 + new Vector3(0, 0, -0.1f);
            Vector3 P15 = P12 + new Vector3(0, 0, -0.1f);
            Vector3 P16 = P11 + new Vector3(0, 0, -0.1f);

            return new List<Vector3>() { P1, P2, P3, P4, P5, P6, P7, P8,
                P9,P10,P11,P12,P13,P14,P15,P16 };
        }
        /// <summary>
        /// The first 30 indices equal getIndexDual for vertices 0–7, and the next 30 repeat that
        /// pattern with 8 added to each. The second block's vertices must therefore keep the same
        /// relative order as the first's.
        /// </summary>
        public static List<int> getIndexElectronic()
        {
            return new List<int>() { 0, 4, 1, 4, 5, 1, 1, 5, 3, 5, 6, 3, 2, 3, 7, //cara 1
                                        7, 3, 6, 0, 2, 4, 4, 2, 7,
                4, 5, 7, 5, 7, 6,//cara2
                8, 12, 9, 12, 13, 9,9, 13, 11, 13, 14, 11,
                10, 11, 15, 15, 11, 14,//cara 1
                8, 10, 12, 12, 10, 15,
                12, 13, 15, 13, 15, 14 };//cara2
        }       
    }
}
