namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    /// <summary>
    /// The answer of chooseFkOrAcceleration for a vibration row that has both an
    /// acceleration/frequency pair and an Fk/V1 pair: which pair to keep, or cancel the import.
    /// With repeat set, the answer is used for the remaining rows without asking.
    /// </summary>
    public class selectFkOrAcceleration
    {
        public enum selection { cancelate, acceleration, fk }

        public selection Selected { get; set; } = selection.cancelate;
        public bool repeat { get; set; }
    }
}
