using System;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// An explosive of the blast or of a shared product library, as the server stores it.
    /// </summary>
    public class PHPExplosive
    {
        public int Id;
        public int BlastPlanId;
        public string Name;
        public string Type;
        public double Density;
        public double Length;
        public double Price;
        public double Rws;
        public double VoD;
        public double Weight;
        public double Width;
        public double Crushing;
        public double EfEnergy;

        /// <summary>
        /// The server form of a catalogue explosive, filled as the blast upload fills it.
        /// </summary>
        public static PHPExplosive explosive_2_PHPExplosive(Explosives e)
        {
            return new PHPExplosive()
            {
                BlastPlanId = 0,
                Density = e.Density,
                Id = 0,
                Length = e.Length,
                Name = e.ExplosiveName,
                Price = e.Price,
                Rws = e.Rws,
                Type = e.TypeExplosive.ToString(),
                VoD = e.VoD,
                Weight = e.Weight,
                Width = e.Width,
                Crushing = e.Crushing,
                EfEnergy = e.EffectiveEnergy
            };
        }
    }
}
