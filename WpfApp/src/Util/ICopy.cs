namespace WpfApp.Util
{
    /// <summary>
    /// An object that can give a snapshot of its state, kept by the undo/redo history.
    /// </summary>
    public interface ICopy
    {
        object GetCopy();
    }
}
