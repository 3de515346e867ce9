namespace WpfApp.Util.UndoRedo
{
    /// <summary>
    /// Keys of the undo/redo actions an object offers in its ActionsDictionary.
    /// </summary>
    public enum MementoActions
    {
        AddBorehole,
        DeleteBorehole,
        MoveBorehole,
        PathAddConnection,
        PathRemoveConnection
    }
}
