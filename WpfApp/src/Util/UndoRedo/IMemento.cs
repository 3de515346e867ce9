namespace WpfApp.Util.UndoRedo
{
    /// <summary>
    /// One step of the undo/redo history; tagged steps belong to the status that made them.
    /// </summary>
    public interface IMemento
    {
        bool Tagged { get; set; }
    }
}
