using System;

namespace dllWeldetixFileServer
{
    /// <summary>
    /// A detonator or surface connector. Color is "RRRGGGBBB", three digits a channel; Type is the
    /// name of the designer's detonator type (DualDelay, SurfaceConnector, InHoleDelay, Electronic...).
    /// </summary>
    [Serializable]
    public class Detonator
    {
        private string name = "";
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string type = "";
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        private string color = "";
        public string Color
        {
            get { return color; }
            set { color = value; }
        }

        private double length;
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        private double scatter;
        public double Scatter
        {
            get { return scatter; }
            set { scatter = value; }
        }

        /// <summary>
        /// Delay inside the hole, in ms.
        /// </summary>
        private double timeInhole;
        public double TimeInhole
        {
            get { return timeInhole; }
            set { timeInhole = value; }
        }

        /// <summary>
        /// Delay on the surface, in ms; the tie-up plan prints it on each connection.
        /// </summary>
        private double timeSurface;
        public double TimeSurface
        {
            get { return timeSurface; }
            set { timeSurface = value; }
        }

        private int totalUsed;
        public int TotalUsed
        {
            get { return totalUsed; }
            set { totalUsed = value; }
        }

        private double price;
        public double Price
        {
            get { return price; }
            set { price = value; }
        }
    }
}
