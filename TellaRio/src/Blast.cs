/*
 * Plain mutable data: a PU record carries two separate Detonator lists, and each Detonator keeps
 * its delay, rank and programmed and skipped flags.
 */
using System.Collections.Generic;

namespace TellaRio
{
    public class PU
    {
        public int serial;
        public string path;
        public string displayName;
        public string fullName;
        public string groupId;
        public List<Detonator> detonators;
        public List<Detonator> added;
    }
    public class Detonator
    {
        public int delay;
        public string detId;
        public int rank;
        public bool programmed;
        public bool skiped;
    }
}
