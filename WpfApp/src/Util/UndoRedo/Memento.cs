/*
 * Abstract base for saving a list of snapshot, undo and redo entries with a tag as a memento, and
 * for restoring a memento.
 */
using System;
using System.Collections.Generic;
using WpfApp.Model;

namespace WpfApp.Util.UndoRedo
{
    public abstract class Memento : IdGenerator
    {
        public abstract IMemento Save(List<(object Snapshot,Action<object> UndoAction, Action<object> RedoAction)> list,bool tagged);
        public abstract void Restore(IMemento memento,bool isUndo);
    }
}
