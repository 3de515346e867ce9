/*
 * Serializable data types: each auxiliary record holds two integers and two double times, and the
 * save-file type groups such records into two separate lists.
 */
using DevComponents.DotNetBar.Schedule;
using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Controles
{
    [Serializable]
    public class holesAndElectronicSaveFileAux
    {
        public int b1 { get; set; }
        public int b2 { get; set; }
        public double time1 { get; set; }
        public double time2 { get; set; }
    }

    [Serializable]
    public class holesAndElectronicSaveFile
    {
        /// <summary>
        /// Both lists start empty rather than null, so records can be added right away.
        /// </summary>
        public List<holesAndElectronicSaveFileAux> connectionInterRows = new List<holesAndElectronicSaveFileAux>();
        public List<holesAndElectronicSaveFileAux> connectionInterHoles = new List<holesAndElectronicSaveFileAux>();
    }
}
