using System;
using System.Collections.Generic;
using System.Linq;

namespace dllWeldetixFileServer
{
    /// <summary>
    /// One hole of the blast. Angle is measured from the vertical and Azimuth clockwise from north
    /// (+Y), both in degrees; Diameter is in metres; the length is the sum of the decks' charge and
    /// stemming lengths.
    /// </summary>
    [Serializable]
    public class Boreholes
    {
        private int number;
        public int Number
        {
            get { return number; }
            set { number = value; }
        }

        private string label = "";
        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        private string comment = "";
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        /// <summary>
        /// Designer's hole type name; "Ghost" holes are left out of the report's totals and table.
        /// </summary>
        private string type = "";
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        private MyVector3 position;
        public MyVector3 Position
        {
            get { return position; }
            set { position = value; }
        }

        private double angle;
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        private double azimuth;
        public double Azimuth
        {
            get { return azimuth; }
            set { azimuth = value; }
        }

        private double diameter;
        public double Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }

        private double burden;
        public double Burden
        {
            get { return burden; }
            set { burden = value; }
        }

        private double spacing;
        public double Spacing
        {
            get { return spacing; }
            set { spacing = value; }
        }

        private double stemming;
        public double Stemming
        {
            get { return stemming; }
            set { stemming = value; }
        }

        private double subdrilling;
        public double Subdrilling
        {
            get { return subdrilling; }
            set { subdrilling = value; }
        }

        private double waterColumn;
        public double WaterColumn
        {
            get { return waterColumn; }
            set { waterColumn = value; }
        }

        /// <summary>
        /// Row of the pattern; holes of row 0 have no volume of their own in the report.
        /// </summary>
        private int row;
        public int Row
        {
            get { return row; }
            set { row = value; }
        }

        private int chargeRuleId;
        public int ChargeRuleId
        {
            get { return chargeRuleId; }
            set { chargeRuleId = value; }
        }

        private double totalExplosives;
        public double TotalExplosives
        {
            get { return totalExplosives; }
            set { totalExplosives = value; }
        }

        private double totalExplosivesBulk;
        public double TotalExplosivesBulk
        {
            get { return totalExplosivesBulk; }
            set { totalExplosivesBulk = value; }
        }

        private double totalExplosivesCartridge;
        public double TotalExplosivesCartridge
        {
            get { return totalExplosivesCartridge; }
            set { totalExplosivesCartridge = value; }
        }

        private double detonatingTime;
        public double DetonatingTime
        {
            get { return detonatingTime; }
            set { detonatingTime = value; }
        }

        private double nominalDetonatingTime;
        public double NominalDetonatingTime
        {
            get { return nominalDetonatingTime; }
            set { nominalDetonatingTime = value; }
        }

        private List<Decks> decks = new List<Decks>();
        public List<Decks> Decks
        {
            get { return decks; }
            set { decks = value; }
        }

        /// <summary>
        /// Drilled length: every deck's charge plus its stemming.
        /// </summary>
        public double Length()
        {
            return decks.Sum(x => x.Length + x.Stemming);
        }

        /// <summary>
        /// The end of the hole, Length() from the collar along its direction. Example: angle 90,
        /// azimuth 90 and length 10 put the toe 10 m east of the collar.
        /// </summary>
        public MyVector3 getToePosition()
        {
            return pointAlongHole(Length());
        }

        /// <summary>
        /// Elevation of the bench bottom at this hole: the point Length() minus subdrilling along
        /// the hole.
        /// </summary>
        public float getBenchPosition()
        {
            return pointAlongHole(Length() - subdrilling).Z;
        }

        /// <summary>
        /// Rock volume of the hole: burden × spacing × drilled length without subdrilling.
        /// </summary>
        public double getVolume()
        {
            return burden * spacing * (Length() - subdrilling);
        }

        private MyVector3 pointAlongHole(double distance)
        {
            // Azimuth 90 gives alpha 0, along +X; the angle is taken from the vertical.
            double alpha = (90 - azimuth) / 180.0 * Math.PI;
            double gama = angle / 180.0 * Math.PI;
            double horizontal = Math.Sin(gama) * distance;
            return new MyVector3
            {
                X = position.X + (float)(Math.Cos(alpha) * horizontal),
                Y = position.Y + (float)(Math.Sin(alpha) * horizontal),
                Z = position.Z - (float)(Math.Cos(gama) * distance)
            };
        }
    }
}
