namespace WinFormsGraphicsDevice.Jalberen
{
    /// <summary>
    /// One row of the hole check against the drilling gateway: the hole number and what differs.
    /// Properties, so that the check's grid shows them as its two columns.
    /// </summary>
    public class auxClassJalberenCheckBlast
    {
        public int number { get; set; }
        public string error { get; set; }
    }
}
