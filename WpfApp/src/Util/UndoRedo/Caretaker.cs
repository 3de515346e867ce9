/*
 * Keeps two lists of mementos taken from a Blast. Backup appends a snapshot to the undo list and
 * empties redo. Undo and Redo each restore the newest entry of one list, passing true or false to
 * Restore, and move it to the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WpfApp.Model.Blast;

namespace WpfApp.Util.UndoRedo
{
    public class Caretaker
    {
        private int maximumNumbersUndo = 20;
        private List<IMemento> mementosUndo = new List<IMemento>();
        private List<IMemento> mementosRedo = new();
        public Caretaker(int MaximumNumbersUndo = 20)
        {
            maximumNumbersUndo = MaximumNumbersUndo;
        }

        public void Redo(Blast originator)
        {
            if (mementosRedo.Count == 0 || originator == null) return;

            IMemento memento = mementosRedo.Last();

            originator.Restore(memento, false);
            mementosRedo.Remove(memento);
            mementosUndo.Add(memento);
        }

        public void Undo(Blast originator)
        {
            if (mementosUndo.Count == 0 || originator == null) return;

            IMemento memento = mementosUndo.Last();
            originator.Restore(memento, true);
            mementosUndo.Remove(memento);
            mementosRedo.Add(memento);
        }

        public void Backup(Blast originator, List<(object Value, Action<object> FieldUndo, Action<object> FieldRedo)> BackupActions, bool tagged)
        {
            if (originator == null) return;

            mementosUndo.Add(originator.Save(BackupActions, tagged));
            // Only one entry is dropped per call, the oldest first. With the default limit of 20,
            // the 21st backup removes index 0 and leaves 20.
            if (mementosUndo.Count() > maximumNumbersUndo)
            {
                mementosUndo.RemoveAt(0);
            }
            // A new backup discards any pending redo history.
            mementosRedo = new();
        }

        /// <summary>
        /// Drops tagged mementos from both lists and keeps the rest in order.
        /// </summary>
        public void RemoveAllTaggeds()
        {
            mementosUndo = mementosUndo.Where(x => !x.Tagged).ToList();
            mementosRedo = mementosRedo.Where(x => !x.Tagged).ToList();
        }
    }
}
