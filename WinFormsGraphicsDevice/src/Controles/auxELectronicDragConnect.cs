/*
 * Pairs two Borehole objects with a double interval, and defines serializable versions of that
 * pairing in which each borehole is held as an int and the pairs are collected in a list.
 */
using System;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Controles
{
    public class auxELectronicDragConnect
    {
        public Borehole b1 { get; set; }
        public Borehole b2 { get; set; }
        public Double interval;
    }


    [Serializable]
    public class auxELectronicDragConnectSaveFileAux
    {
        public int b1 { get; set; }
        public int b2 { get; set; }
        public Double interval;
    }


    [Serializable]
    public class auxELectronicDragConnectSaveFile
    {
        /// <summary>
        /// Initialized when the object is created, so a new instance starts with an empty list
        /// rather than null.
        /// </summary>
        public List<auxELectronicDragConnectSaveFileAux> listAuxELectronicDragConnect = new List<auxELectronicDragConnectSaveFileAux>();
    }
}
