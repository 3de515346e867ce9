/*
 * Stores one undo step: a list of snapshots, each paired with the actions that undo and redo it,
 * plus a Tagged flag. The constructor keeps the given list itself, not a copy.
 */
using System;
using System.Collections.Generic;

namespace WpfApp.Util.UndoRedo
{
    public class ConcreteMemento : IMemento
    {
        public bool Tagged { get; set; } = false;
        public List<(object Snapshot, Action<object> UndoAction, Action<object> RedoAction)> ListSnapshotAndAction { get; set; }= new List<(object Snapshot, Action<object> UndoAction, Action<object> RedoAction)>();
        public ConcreteMemento(List<(object Snapshot, Action<object> UndoAction, Action<object> RedoAction)> ListBoreholesAndCommand, bool Tagged)
        {
            ListSnapshotAndAction = ListBoreholesAndCommand;
            this.Tagged = Tagged;
        }

    }
}
