using System;
using System.Linq;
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
            Ghost = 3,
            // Single-point holes of a larger edition, read only by an Optimization button that
            // nothing wires; nothing here sets it.
            singlePoint = 4
        }

        /// <summary>
        /// True when a surface connection starts or ends at this hole.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return Main.GetInstance().getTerrain().ListConnections.Any(x => x.Borehole1 == this || x.Borehole2 == this);
            }
        }

        public bool IsGhost => Type == typeOfBorehole.Ghost;

        /// <summary>True when the hole's charge is split into decks.</summary>
        public bool Decked => DecksAux.Count > 0;

        /// <summary>
        /// Length and subdrilling as the doubles Main's outlier check compares.
        /// </summary>
        public double HoleLengthParameter => Length;

        public double SubdrillingParameter => Subdrilling;

        /// <summary>
        /// Times along the hole's wave path, read by Main's pre-export check; nothing in this
        /// edition computes one, so it stays empty.
        /// </summary>
        public float[] WavePath { get; set; } = new float[0];

        /// <summary>
        /// Row a Boretrak/Boraline report groups the hole under; 0 when none is set.
        /// </summary>
        public int RowToID { get; set; }

        /// <summary>
        /// Row the Boretrak/Boraline report selects holes by (Form1.idBHSelectedRowTo); 0 when none is set.
        /// </summary>
        public int Row { get; set; }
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
