/*
 * Pairs a type string with an associated string; both start empty, not null.
 */
using System;

namespace WinFormsGraphicsDevice.Controles.Import
{
    public class typeAssociation
    {
        public String type = "";
        public String associated = "";
    }
}
