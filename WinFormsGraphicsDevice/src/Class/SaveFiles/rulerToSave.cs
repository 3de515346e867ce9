/*
 * Converts rulers to and from a serializable form, keeping list order both ways. toBeSaved copies
 * each Ruler's points, text position and color into MyVector3 fields and replaces each linked
 * borehole with its Number, or -1 when none is linked. toBeLoaded reverses this: it rebuilds the
 * Vector3 values and looks the boreholes up by Number in the list it is given. A save and load
 * round trip restores the links only if the loaded boreholes keep the same numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    [Serializable]
    public class rulerToSave
    {
        public DrawPoint.MyVector3 p1, p2;
        public double azimuth;

        public bool showP1, showP2;
        public bool showTriangle;

        //For BoreholesLink
        public bool IsDownHole1, IsDownHole2;
        public int BoreholeAssociated1, BoreholeAssociated2; //-1 for no Associated

        //Text properties
        public DrawPoint.MyVector3 TextPosition, Color;
        public double fontSize;
        public string Text = "";

        /// <summary>
        /// Borehole numbers are stored instead of object references, so the saved data holds no
        /// Borehole objects. A borehole whose Number is -1 would read back as unlinked.
        /// </summary>
        public static List<rulerToSave> toBeSaved(List<Ruler> list)
        {
            List<rulerToSave> rulerSave = list.Select(x => new rulerToSave {
                azimuth = x.azimuth, BoreholeAssociated1 = x.BoreholeAssociated1 != null? x.BoreholeAssociated1.Number : -1, BoreholeAssociated2 = x.BoreholeAssociated2 != null ? x.BoreholeAssociated2.Number : -1,
                IsDownHole1 = x.IsDownHole1, IsDownHole2 = x.IsDownHole2, p1 = new DrawPoint.MyVector3 { X = x.P1.X, Y = x.P1.Y, Z = x.P1.Z}, p2 = new DrawPoint.MyVector3 { X = x.P2.X, Y = x.P2.Y, Z = x.P2.Z},
                showP1 = x.showP1, showP2 = x.showP2, showTriangle = x.showTriangle, Text = x.Text, TextPosition = new DrawPoint.MyVector3() { X = x.TextPosition.X, Y = x.TextPosition.Y, Z = x.TextPosition.Z }, Color = new DrawPoint.MyVector3() { X = x.color.X, Y = x.color.Y, Z = x.color.Z }, fontSize = x.fontSize
            }).ToList();
            return rulerSave;
        }

        /// <summary>
        /// holes should be the already loaded borehole list. A stored number that is missing from
        /// it gives a null link rather than an exception, unlike editPathToSave.toComputer. P1 and
        /// P2 go through the Ruler constructor, and the other fields are set by the initializer
        /// after it.
        /// </summary>
        public static List<Ruler> toBeLoaded (List<rulerToSave> list, List<Borehole> holes)
        {
            return list.Select(x => new Ruler(new Vector3(x.p1.X, x.p1.Y, x.p1.Z), new Vector3(x.p2.X, x.p2.Y, x.p2.Z)) { 
                azimuth = x.azimuth, BoreholeAssociated1 = x.BoreholeAssociated1!=-1 ? holes.Any(p => p.Number == x.BoreholeAssociated1) ? holes.First(p => p.Number == x.BoreholeAssociated1) : null : null,
                BoreholeAssociated2 = x.BoreholeAssociated2 != -1 ? holes.Any(p => p.Number == x.BoreholeAssociated2) ? holes.First(p => p.Number == x.BoreholeAssociated2) : null : null,
                IsDownHole1 = x.IsDownHole1, IsDownHole2 = x.IsDownHole2, showP1 = x.showP1, showP2 = x.showP2, showTriangle = x.showTriangle, Text = x.Text, TextPosition = new Vector3(x.TextPosition.X, x.TextPosition.Y, x.TextPosition.Z),
                color = new Vector3(x.Color.X, x.Color.Y, x.Color.Z), fontSize = x.fontSize
            }).ToList();

        }
    }
}
