using System;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// One auxiliary deck (Borehole.DecksAux) in the DeA field: position, length and charge.
    /// </summary>
    public class PHPHoleDeckAux
    {
        public double pos;
        public double len;
        public double cha;

        public deckAux toDeckAux()
        {
            return new deckAux() { position = pos, length = len, charge = cha };
        }
    }
}
