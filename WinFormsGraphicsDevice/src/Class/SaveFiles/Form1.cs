namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    /// <summary>
    /// The Boretrack/Boraline form's selection that the row report (createPDF.drawBoretrackLine)
    /// reads: the row whose holes it draws.
    /// </summary>
    public static class Form1
    {
        public static int idBHSelectedRowTo;
    }
}
