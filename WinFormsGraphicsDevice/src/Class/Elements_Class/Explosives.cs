/*
 * Describes one explosive product by its type and its physical, price and energy figures, and
 * offers a field-by-field copy and three comparisons that differ in the fields they check. Price
 * is stored undiscounted, and the Price getter applies the discount percentage on read. The
 * comparisons match numbers within 0.001 and skip length, weight and width for bulk types.
 * compareTwoExplosives checks everything, compareTwoExplosivesWithoutName drops the name and can
 * drop price, and areEquals drops price and discount.
 */
using System;

namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    [System.Serializable()]
    public class Explosives
    {
        private typeOfExplosive typeExplosive;
        private double density;
        private String explosiveName = "";
        private double length;
        private double weight;
        private double width;
        private double price;
        private double rws;
        private double descount;
        private double crushing;
        /// <summary>
        /// VoD and effective energy default to 3000 and 2000; the other numeric fields default to
        /// 0.
        /// </summary>
        private double voD = 3000;
        private double effectiveEnergy = 2000;

        public Explosives()
        {
        }
        /// <summary>
        /// The type decides whether the comparisons check length, weight and width; only bulk skips
        /// them.
        /// </summary>
        public enum typeOfExplosive
        {
            bulk,
            cartridge,
            booster,
            // Read by Main's ANFO filter; no explosive of this edition has it.
            ANFO
        }
        public typeOfExplosive TypeExplosive { 
            get => typeExplosive; 
            set => typeExplosive = value; 
        }
        public double Density { get => density; set => density = value; }
        public string ExplosiveName { get => explosiveName; 
            set => explosiveName = value; }
        public double Length { get => length; set => length = value; }
        public double Weight { get => weight; set => weight = value; }
        public double Width { get => width; set => width = value; }
        /// <summary>
        /// The setter stores the list price, and the getter returns it reduced by Descount percent:
        /// price 200 with Descount 15 reads as 200 * 0.85 = 170. Reading Price and writing it back
        /// therefore applies the discount twice.
        /// </summary>
        public double Price { get => price * (1 - descount / 100); set => price = value; }
        public double Rws { get => rws; set => rws = value; }
        public double Descount { get => descount; set => descount = value; }
        public double Crushing { get => crushing; set => crushing = value; }
        public double VoD { get => voD; set => voD = value; }
        public double EffectiveEnergy { get => effectiveEnergy; set => effectiveEnergy = value; }

        /// <summary>
        /// Treats width as a diameter and returns the cylinder volume pi * width² / 4 * length;
        /// width 0.1 and length 2 give about 0.0157, in whatever units the two fields hold.
        /// </summary>
        public double volume()
        {
            return Math.PI * Math.Pow(width, 2) / 4 * length;
        }





        public void updateMyDensity()
        {
            try
            {
                switch (this.typeExplosive)
                {
                    case typeOfExplosive.booster:
                        break;
                    case typeOfExplosive.cartridge:
                        break;
                    case typeOfExplosive.bulk:
                        break;
                }
            }
            catch
            {
                //do nothing otherwise
            }
        }
        /// <summary>
        /// Copies the backing fields, so price stays undiscounted and the copy's Price reads the
        /// same as this one's.
        /// </summary>
        public Explosives getCopy()
        {
            Explosives e = new Explosives();
            e.typeExplosive = this.typeExplosive;
            e.density = this.density;
            e.explosiveName = this.explosiveName;
            e.length = this.length;
            e.weight = this.weight;
            e.width = this.width;
            e.price = this.price;
            e.rws = this.rws;
            e.descount = this.descount;
            e.crushing = this.crushing;
            e.voD = this.VoD;
            e.effectiveEnergy= this.effectiveEnergy;
            return e;
        }

        /// <summary>
        /// Both arguments must be non-null. The types are compared first, so testing e1's type for
        /// bulk below holds for both. Price is compared on the raw field, so two products with
        /// different list prices but the same net price do not match.
        /// </summary>
        public static bool compareTwoExplosives(Explosives e1, Explosives e2)
        {
            if (e1.typeExplosive != e2.typeExplosive)
            {
                return false;
            }
            if (e1.explosiveName != e2.explosiveName)
            {
                return false;
            }
            // For bulk explosives the size and weight figures are ignored, so a bulk entry of 5 kg
            // matches one of 10 kg if the rest agrees.
            if (Math.Abs(e1.length - e2.length) > 0.001 && e1.typeExplosive != typeOfExplosive.bulk)
            {
                return false;
            }
            if (Math.Abs(e1.weight - e2.weight) > 0.001 && e1.typeExplosive != typeOfExplosive.bulk)
            {
                return false;
            }
            if (Math.Abs(e1.width - e2.width) > 0.001 && e1.typeExplosive != typeOfExplosive.bulk)
            {
                return false;
            }
            // Differences of 0.001 or less count as equal, so 1.0005 and 1.0 match.
            if (Math.Abs(e1.price - e2.price) > 0.001)
            {
                return false;
            }
            if (Math.Abs(e1.rws - e2.rws) > 0.001)
            {
                return false;
            }
            if (Math.Abs(e1.descount - e2.descount) > 0.001)
            {
                return false;
            }
            if (Math.Abs(e1.crushing - e2.crushing) > 0.001)
            {
                return false;
            }
            if (Math.Abs(e1.VoD - e2.VoD) > 0.001)
            {
                return false;
            }
            if (Math.Abs(e1.effectiveEnergy - e2.effectiveEnergy) > 0.001)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs the same checks without the name; with usePrice false the list price is ignored
        /// too, while the discount is still compared.
        /// </summary>
        public static bool compareTwoExplosivesWithoutName(Explosives e1, Explosives e2, bool usePrice = true)
        {
            if (e1.typeExplosive != e2.typeExplosive)
            {
                return false;
            }
            if (Math.Abs(e1.length - e2.length) > 0.001 && e1.typeExplosive != typeOfExplosive.bulk)
            {
                return false;
            }
            if (Math.Abs(e1.weight - e2.weight) > 0.001 && e1.typeExplosive != typeOfExplosive.bulk)
            {
                return false;
            }
            if (Math.Abs(e1.width - e2.width) > 0.001 && e1.typeExplosive != typeOfExplosive.bulk)
            {
                return false;
            }

            if (Math.Abs(e1.price - e2.price) > 0.001 && usePrice)
            {
                return false;
            }
            if (Math.Abs(e1.rws - e2.rws) > 0.001)
            {
                return false;
            }
            if (Math.Abs(e1.descount - e2.descount) > 0.001)
            {
                return false;
            }
            if (Math.Abs(e1.crushing - e2.crushing) > 0.001)
            {
                return false;
            }
            if (Math.Abs(e1.voD - e2.voD) > 0.001)
            {
                return false;
            }
            if (Math.Abs(e1.effectiveEnergy - e2.effectiveEnergy) > 0.001)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Works like compareTwoExplosives but ignores price and discount, so the same product at
        /// two prices counts as equal.
        /// </summary>
        public static bool areEquals(Explosives e1 , Explosives e2)
        {
            if (e1.typeExplosive != e2.typeExplosive)
            {
                return false;
            }
            if (e1.explosiveName != e2.explosiveName)
            {
                return false;
            }
            if (Math.Abs(e1.length - e2.length) > 0.001 && e1.typeExplosive != typeOfExplosive.bulk)
            {
                return false;
            }
            if (Math.Abs(e1.weight - e2.weight) > 0.001 && e1.typeExplosive != typeOfExplosive.bulk)
            {
                return false;
            }
            if (Math.Abs(e1.width - e2.width) > 0.001 && e1.typeExplosive != typeOfExplosive.bulk)
            {
                return false;
            }
            if (Math.Abs(e1.rws - e2.rws) > 0.001)
            {
                return false;
            }
            if (Math.Abs(e1.crushing - e2.crushing) > 0.001)
            {
                return false;
            }
            if (Math.Abs(e1.VoD - e2.VoD) > 0.001)
            {
                return false;
            }
            if (Math.Abs(e1.effectiveEnergy - e2.effectiveEnergy) > 0.001)
            {
                return false;
            }
            return true;
        }
    }
}
