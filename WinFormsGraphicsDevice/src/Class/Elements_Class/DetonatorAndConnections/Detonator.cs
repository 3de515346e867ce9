/*
 * Describes one detonator or connector: its delays, scatter, length, colour, type, discounted
 * price and gramature, plus two optional fields for electronic units. It is binary-serializable,
 * and getCopy makes a new instance, with an overload that gives Electronic units a supplied
 * in-hole time.
 */
using Microsoft.Xna.Framework;
using System;

namespace WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections
{
    [Serializable]
    public class Detonator
    {
        double timeSurface;
        double timeInhole;
        double scatter;
        double length;
        Color color;
        string name;
        typeOfDetonator typeDetonator;
        double price;
        double descount;
        double gramature;
        public double TimeSurface { get => timeSurface; set => timeSurface = value; }
        public double TimeInhole { get => timeInhole; set => timeInhole = value; }
        public double Scatter { get => scatter; set => scatter = value; }
        public double Length { get => length; set => length = value; }
        public Color Color { get => color; set => color = value; }
        public typeOfDetonator TypeDetonator { get => typeDetonator; set => typeDetonator = value; }
        public string Name { get => name; set => name = value; }
        /// <summary>
        /// Returns the stored price less the Descount percentage: a price of 100 with Descount 15
        /// reads 85, while the setter stores the undiscounted value.
        /// </summary>
        public double Price { get => price * (1 - descount / 100); set => price = value; }
        public double Descount { get => descount; set => descount = value; }
        public double Gramature { get => gramature; set => gramature = value; }
        // Model of an electronic unit, read by Main's pre-export check; no catalogue of this
        // edition sets it. Optional so that designs saved without it still open.
        [System.Runtime.Serialization.OptionalField]
        private int model;
        public int Model { get => model; set => model = value; }
        // Whether an electronic unit is active, read by the same check; nothing in this edition
        // sets it.
        [System.Runtime.Serialization.OptionalField]
        private bool active;
        public bool Active { get => active; set => active = value; }


        public Detonator()
        {

        }
        /// <summary>
        /// Copies from the fields, so Price receives the raw price and the discount is not applied
        /// twice; Model and Active are not copied and stay at their defaults.
        /// </summary>
        public Detonator getCopy()
        {
            return new Detonator()
            {
                Color = color,
                Descount = descount,
                Length = length,
                Name = name,
                Price = price,
                Scatter = scatter,
                TimeInhole = timeInhole,
                TimeSurface = timeSurface,
                TypeDetonator = typeDetonator,
                Gramature = Gramature
            };

        }  
        /// <summary>
        /// Only an Electronic unit takes detonatingTime as its in-hole delay; other types keep
        /// timeInhole, and Model and Active again stay at their defaults.
        /// </summary>
        public Detonator getCopy(double detonatingTime)
        {
            return new Detonator()
            {
                Color = color,
                Descount = descount,
                Length = length,
                Name = name,
                Price = price,
                Scatter = scatter,
                TimeInhole = TypeDetonator == typeOfDetonator.Electronic ? detonatingTime : timeInhole,
                TimeSurface = timeSurface,
                TypeDetonator = typeDetonator,
                Gramature = Gramature
            };

        }

        /// <summary>
        /// Values are fixed explicitly, and a serialized Detonator stores its type by number, so
        /// renumbering would change what saved designs read back as.
        /// </summary>
        public enum typeOfDetonator
        {
            DualDelay = 0,
            SurfaceConnector = 1,
            InHoleDelay = 2,
            Electronic = 3,
            Cord = 4,
            // Tested by FindDetonatingTimes and SaveExcelBlast; no detonator of this edition has
            // these types.
            ShockTube = 5,
            Booster = 6
        }
    }
}
