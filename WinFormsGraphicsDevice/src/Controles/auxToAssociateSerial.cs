namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// One row of ExportToBlastMachine's grid: a path of the design and the serial of the
    /// programming unit associated with it (0 for none).
    /// </summary>
    public class auxToAssociateSerial
    {
        public string Path { get; set; }
        public int SN { get; set; }
    }
}
