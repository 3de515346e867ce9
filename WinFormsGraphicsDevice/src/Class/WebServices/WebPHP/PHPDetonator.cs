using System;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// A detonator of the blast or of a shared product library, as the server stores it.
    /// </summary>
    public class PHPDetonator
    {
        public int Id;
        public int BlastPlanId;
        public string Name;
        public string Color;
        public string Type;
        public double Length;
        public double Price;
        public double Scatter;
        public double TimeInhole;
        public double TimerSurface;
        public double gramature;

        /// <summary>
        /// The server form of a catalogue detonator, filled as the blast upload fills it.
        /// </summary>
        public static PHPDetonator detonator_2_PHPDetonator(Detonator d)
        {
            return new PHPDetonator()
            {
                Color = generalFunctions.colorToString(d.Color),
                Id = 0,
                Length = d.Length,
                Name = d.Name,
                Price = d.Price,
                Scatter = d.Scatter,
                TimeInhole = d.TimeInhole,
                TimerSurface = d.TimeSurface,
                Type = d.TypeDetonator.ToString(),
                BlastPlanId = 0,
                gramature = d.Gramature
            };
        }
    }
}
