/*
 * Base for objects that hold a map from MementoActions to actions. The base constructor calls
 * FillActionsDictionary, so overrides run before the derived constructor bodies.
 */
using System;
using System.Collections.Generic;
using WpfApp.Model;
using WpfApp.Model.Blast.Borehole;

namespace WpfApp.Util.UndoRedo
{
    public abstract class MementoActionsControl:IdGenerator,ICopy
    {
        public Dictionary<MementoActions,Action<object>> ActionsDictionary=new Dictionary<MementoActions, Action<object>>();
        public MementoActionsControl() {
            FillActionsDictionary();
        }
        public abstract void FillActionsDictionary();
        public abstract object GetCopy();
    }
}
