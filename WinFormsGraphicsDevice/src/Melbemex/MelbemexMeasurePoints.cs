namespace WinFormsGraphicsDevice.Melbemex
{
    /// <summary>
    /// Named by AddNewStructures through "using static"; no member of it is used there, so it
    /// holds none.
    /// </summary>
    public static class MelbemexMeasurePoints
    {
    }
}
