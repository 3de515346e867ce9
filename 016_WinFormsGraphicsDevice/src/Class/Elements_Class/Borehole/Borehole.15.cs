using System;
namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public partial class Borehole : IDisposable

    {
        /// <summary>
        /// The explicit values keep each hole kind's stored number fixed if members are reordered.
        /// </summary>
        public enum typeOfBorehole
        {
            Production = 0,
            Buffer = 1,
            Contour = 2,
            Ghost = 3
        }
    }

    [Serializable()]
    public class deckAux
    {
        public double position;

        public double length;

        public double charge;

        public double chargeBulk;

        public double chargeCartridge;

        /// <summary>
        /// -1 marks a deck not linked to any rule, so code reading this value must check for it
        /// before using it as an index.
        /// </summary>
        public int ruleConnection = -1;

        public double lengthCharge;
        /// <summary>
        /// Returns a separate deck with the same field values, so editing the copy leaves the
        /// original unchanged.
        /// </summary>
        public deckAux getCopy()
        {
            return new deckAux()
            {
                length = this.length,
                position = this.position,
                charge = this.charge,
                chargeBulk = this.chargeBulk,
                chargeCartridge = this.chargeCartridge,
                ruleConnection = this.ruleConnection,
                lengthCharge = this.lengthCharge
            };
        }
    }
}
