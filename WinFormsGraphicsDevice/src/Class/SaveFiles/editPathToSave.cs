/*
 * Stores a connection path in a serializable form: both boreholes by Number, the color as RGB in a
 * MyVector3, and the label, level, order and PU. toFile flattens a connectionPath into this form,
 * and toComputer rebuilds one by looking up the borehole numbers in Main's terrain.
 */
using System;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    [Serializable]
    public class editPathToSave
    {
        public DrawPoint.MyVector3 Color;
        public int b1, b2, PathLevel, Order, PU;

        public string PathLabel = "";


        /// <summary>
        /// First throws if no terrain borehole has the stored number, so the boreholes must be
        /// restored first. Color components are cast to int, and alpha is set to 255.
        /// </summary>
        public static connectionPath toComputer(editPathToSave e, Main Main)
        {
            return new connectionPath
            {
                b1 = Main.getTerrain().BoreholesList.First(x => x.Number == e.b1), b2 = Main.getTerrain().BoreholesList.First(x => x.Number == e.b2), color = Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)e.Color.X, (int)e.Color.Y, (int)e.Color.Z, 255),
                PathLabel = e.PathLabel, pathNumber = e.PathLevel, PU = e.PU, order = e.Order
            };
        }

        /// <summary>
        /// Only R, G and B are kept, so a path's alpha is lost on save.
        /// </summary>
        public static editPathToSave toFile(connectionPath c)
        {
            return new editPathToSave
            {
                b1 = c.b1.Number, b2 = c.b2.Number, Color = new DrawPoint.MyVector3 { X = c.color.R, Y = c.color.G, Z = c.color.B }, PathLabel = c.PathLabel, PathLevel = c.pathNumber, Order = c.order, PU = c.PU
            };
        }
    }
}
