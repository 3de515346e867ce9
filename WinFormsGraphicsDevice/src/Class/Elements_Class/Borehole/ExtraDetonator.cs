/*
 * Holds one extra detonator for a borehole together with two placement values, a percentage and an
 * integer position that defaults to -1. getCopy copies the detonator through its own getCopy and
 * copies both numbers by value.
 */
using System;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    [Serializable()]
    public class ExtraDetonator
    {
        public Detonator detonator = new Detonator();
        public double positionInsidePercent = 0;
        public int position = -1;

        public ExtraDetonator getCopy()
        {
            ExtraDetonator ed = new ExtraDetonator();
            ed.detonator = this.detonator.getCopy();
            ed.positionInsidePercent = this.positionInsidePercent;
            ed.position = this.position;

            return ed;
        }
    }

    
}
