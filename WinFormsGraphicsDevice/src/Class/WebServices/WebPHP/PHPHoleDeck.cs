using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// One deck of a hole (Borehole.Deck) in the De field: connector and detonator names,
    /// detonating time, mode and order.
    /// </summary>
    public class PHPHoleDeck
    {
        public string con;
        public string det;
        public double dt;
        public int mo;
        public int or;

        /// <summary>
        /// The deck this row describes, with copies of the catalogue's connector and detonator
        /// (null when the catalogue has no such name); the detonator keeps the deck's time.
        /// </summary>
        public deck toDeck()
        {
            Main main = Main.GetInstance();
            deck d = new deck()
            {
                Connector = main.AllDetonators.Any(x => x.Name == con) ? main.AllDetonators.First(x => x.Name == con).getCopy() : null,
                Detonator = main.AllDetonators.Any(x => x.Name == det) ? main.AllDetonators.First(x => x.Name == det).getCopy() : null,
                detonatingTime = dt,
                Mode = mo,
                Ordem = or
            };
            if (d.Detonator != null)
            {
                d.Detonator.TimeInhole = dt;
            }
            return d;
        }
    }
}
