namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// One row of updateTimeBoreholes' grid, which generates its columns from these properties in
    /// this order: 0 row name, 1 hole label, 2 detonating time (edited), then the hidden 3 hole
    /// number, 4 row kind (0 collar, 1 hole or first deck, 2 further deck, 3 extra detonator) and
    /// 5 deck or extra index.
    /// </summary>
    public class HoleNumberAndTime
    {
        public string Number { get; set; }
        public string Hole_Label { get; set; }
        public string Detonating_Time { get; set; }
        public int holeNumber { get; set; }
        public int type { get; set; }
        public int position { get; set; }
    }
}
