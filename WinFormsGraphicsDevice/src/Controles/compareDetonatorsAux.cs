namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// One detonator row of CompareElectronicData: its place in the walk (-1 for a detonator added
    /// on the unit), the design delay (Local), the delay read from or to be written to the
    /// programming unit (PU), the detonator id and whether it is added or skipped.
    /// </summary>
    public class compareDetonatorsAux
    {
        public int Order;
        public int Local;
        public int PU;
        public string DetID = "";
        public bool isAdded;
        public bool skip;
    }
}
