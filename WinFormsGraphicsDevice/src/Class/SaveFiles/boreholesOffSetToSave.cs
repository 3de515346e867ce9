/*
 * Holds borehole offset data in seven lists of points and integers, each behind a plain get/set
 * property. Unlike boreholesFile, none of the lists is initialized, so each is null until
 * assigned. The class keeps no length or ordering rule between the lists.
 */
using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    [Serializable]
    public class boreholesOffSetToSave
    {
        [Serializable]
        public struct myVector3
        {
            public float X { get; set; }
            public float Y { get; set; }
            public float Z { get; set; }
        }
        List<myVector3> borehole1;
        List<myVector3> borehole2;
        List<myVector3> boreholeStart;
        List<int> boreholeLineNumber;
        List<int> boreholeNumber;
        List<myVector3> offSet1;
        List<myVector3> offSet2;
        public List<myVector3> Borehole1
        {
            get { return borehole1; }
            set { borehole1 = value; }
        }
        public List<myVector3> Borehole2
        {
            get { return borehole2; }
            set { borehole2 = value; }
        }
        public List<int> BoreholeLineNumber
        {
            get { return boreholeLineNumber; }
            set { boreholeLineNumber = value; }
        }
        public List<myVector3> OffSet1
        {
            get { return offSet1; }
            set { offSet1 = value; }
        }
        public List<myVector3> OffSet2
        {
            get { return offSet2; }
            set { offSet2 = value; }
        }
        public List<myVector3> BoreholeStart
        {
            get { return boreholeStart; }
            set { boreholeStart = value; }
        }
        public List<int> BoreholeNumber
        {
            get { return boreholeNumber; }
            set { boreholeNumber = value; }
        }
    }
}
