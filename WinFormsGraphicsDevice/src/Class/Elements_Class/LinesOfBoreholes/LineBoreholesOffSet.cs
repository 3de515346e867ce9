/*
 * Holds two public lists: records that pair three vectors with two integer numbers, and nested
 * lists of vectors. getCopy passes both lists to a new instance.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes
{
    public class LineBoreholesOffSet
    {
        public struct VectorsAndBoreholesNumber
        {
            public Vector3 v1;
            public Vector3 v2;
            public Vector3 vStart;
            public int boreholeLineNumber;
            public int boreholeNumber;
        }

        public List<VectorsAndBoreholesNumber> vectorsAndNumber = new List<VectorsAndBoreholesNumber>();

        public List<List<Vector3>> offSets = new List<List<Vector3>>();

        public LineBoreholesOffSet getCopy()
        {
            // The new instance holds the same list objects, not copies, so a change made through
            // either instance shows in both.
            return new LineBoreholesOffSet()
            {
                vectorsAndNumber = this.vectorsAndNumber,
                offSets = this.offSets
            };
        }
    }
}
