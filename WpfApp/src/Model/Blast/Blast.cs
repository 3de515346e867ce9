/*
 * Holds the design being edited and fans out visibility and camera updates to labels and paths.
 * The constructor creates the configuration before the Caretaker, because the undo depth is read
 * from it. It creates one instance of each edit mode, keyed by its type, and SetStatus moves
 * between these same instances, so state kept inside a mode survives a switch. Save wraps snapshot
 * and action tuples in a ConcreteMemento, and Restore replays them in the direction asked. GetXaml
 * is called each time the view is needed, so code here copes with it returning null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ab3d.Utilities;
using WpfApp.Model.Blast.Path;
using WpfApp.Model.Blast.Status;
using WpfApp.Util.Stoplight;
using WpfApp.Util.UndoRedo;
using WpfApp.View._3D_environment;

namespace WpfApp.Model.Blast
{
    /// <summary>
    /// The design being edited: its boreholes, configuration, edit modes (statuses), path
    /// calculation and undo/redo history. It is the originator of the Caretaker's mementos.
    /// </summary>
    public class Blast : Memento
    {
        public Blast(Func<UserControl3DComponent> getXaml)
        {
            GetXaml = getXaml;
            Configuration = new global::WpfApp.Model.Blast.Configuration.SurfaceConfiguration();
            // The undo depth comes from Configuration, which must therefore already be set.
            Caretaker = new Caretaker(Configuration.MaximumNumbersUndo);
            // PathCalculation gets a function rather than the object, so it always reaches this
            // Blast when it calls it.
            PathCalculation = new PathCalculation(() => this);
            // The argument is null when there is no view function or it returns no view.
            EventManager3D = new EventManager3D(getXaml?.Invoke()?.MainViewport);

            // Modes are keyed by their runtime type; Dictionary.Add throws on a duplicate key, so
            // each mode type can appear only once.
            new List<global::WpfApp.Model.Blast.Status.Status> { new FreeCam(), new MoveBorehole(), new DeleteBorehole(), new AddPath(), new AddDragPath() }
                .ForEach(status => DictStatus.Add(status.GetType(), status));
            // The first mode is assigned directly, so its AfterBeMainStatus hook does not run at
            // construction.
            Status = DictStatus[typeof(FreeCam)];

            // The isolines are computed on a worker thread and drawn when it has finished.
            var addDragPath = (AddDragPath)DictStatus[typeof(AddDragPath)];
            StoplightIsolines = new Stoplight(
                () => addDragPath.CreateIsolinesFromHoles(this),
                () =>
                {
                    // The old isolines are cleared before the new ones are drawn, so repeated runs
                    // replace the lines rather than stacking them; Loading is then turned off on
                    // the view model.
                    addDragPath.ClearIsolines(this);
                    addDragPath.CreateIsolinesOnView(this);
                    var viewModel = GetXaml?.Invoke()?.UserControl3DComponentViewModel;
                    if (viewModel != null) viewModel.Loading = false;
                },
                null);
        }

        public Func<UserControl3DComponent> GetXaml { get; set; }

        public List<global::WpfApp.Model.Blast.Borehole.Borehole> Boreholes { get; set; } = new();

        public global::WpfApp.Model.Blast.Configuration.Configuration Configuration { get; set; }

        public Dictionary<Type, global::WpfApp.Model.Blast.Status.Status> DictStatus { get; } = new();

        public global::WpfApp.Model.Blast.Status.Status Status { get; private set; }

        public Caretaker Caretaker { get; }

        public PathCalculation PathCalculation { get; }

        public EventManager3D EventManager3D { get; set; }

        public Stoplight StoplightIsolines { get; }

        /// <summary>
        /// Leaves the current mode and enters the mode of the given type.
        /// </summary>
        public void SetStatus(Type statusType)
        {
            // The old mode's leave hook runs before the switch, and the new mode's enter hook runs
            // after it; a type not in DictStatus throws KeyNotFoundException before Status
            // changes.
            Status?.BeforeLeaveMainStatus(this);
            Status = DictStatus[statusType];
            Status.AfterBeMainStatus(this);
        }

        /// <summary>
        /// Returns the first hole with that Id, or null when none matches.
        /// </summary>
        public global::WpfApp.Model.Blast.Borehole.Borehole GetBoreholebyId(string id) => Boreholes.Find(hole => hole.Id == id);

        public bool HoleHaveTiming() => Boreholes.Any(hole => hole.DetonatingTiming != null);

        public override IMemento Save(List<(object Snapshot, Action<object> UndoAction, Action<object> RedoAction)> list, bool tagged)
        {
            return new ConcreteMemento(list, tagged);
        }

        /// <summary>
        /// Undo runs the undo actions from the last snapshot to the first; redo runs the redo
        /// actions in the order they were saved.
        /// </summary>
        public override void Restore(IMemento memento, bool isUndo)
        {
            // Only a ConcreteMemento is accepted; any other IMemento fails the cast.
            var steps = ((ConcreteMemento)memento).ListSnapshotAndAction;
            if (isUndo)
            {
                // For steps A, B and C, undo calls C, B, A and redo calls A, B, C, so later
                // changes are reverted before the earlier ones they built on; a null action is
                // skipped, and each action receives its own snapshot.
                for (int i = steps.Count - 1; i >= 0; i--) steps[i].UndoAction?.Invoke(steps[i].Snapshot);
            }
            else
            {
                steps.ForEach(step => step.RedoAction?.Invoke(step.Snapshot));
            }
        }

        public void SetVisibilityForAllTexts(bool visible)
        {
            ShowHideBoreHolesTimming(visible);
            SetVisibilityForNumber(visible);
            SetVisibilityForLabel(visible);
            SetVisibilityForGroupName(visible);
        }

        public void ShowHideBoreHolesTimming(bool visible)
        {
            // A hole whose timing is -1 keeps its timing text hidden even when visible is true;
            // holes without a label are skipped.
            Boreholes.ForEach(hole => hole.LabelHole?.TimmingIsVisible(visible && hole.DetonatingTiming != -1));
        }

        public void SetVisibilityForNumber(bool visible)
        {
            Boreholes.ForEach(hole => hole.LabelHole?.NumberIsVisible(visible));
        }

        public void SetVisibilityForLabel(bool visible)
        {
            Boreholes.ForEach(hole => hole.LabelHole?.LabelIsVisible(visible));
        }

        public void SetVisibilityFordDragConnections(bool visible)
        {
            ((AddDragPath)DictStatus[typeof(AddDragPath)]).SetVisibilityDragConnections(visible);
        }

        public void SetVisibilityForGroupName(bool visible)
        {
            ((AddPath)DictStatus[typeof(AddPath)]).SetVisibilityForGroupName(visible, this);
        }

        /// <summary>
        /// Turns the texts to the camera again after it has moved.
        /// </summary>
        public void UpdateListsDueCameraChange()
        {
            // Hole labels, drag-connection texts and group texts are all realigned; the camera
            // passed to the group texts is null when there is no view.
            Boreholes.ForEach(hole => hole.LabelHole?.UpdatePositionRotationLabel());
            ((AddDragPath)DictStatus[typeof(AddDragPath)]).DragPaths
                .ForEach(path => path.Connections.OfType<global::WpfApp.Model.Blast.Path.Drag.DragConnection>().ToList()
                    .ForEach(connection => connection.UpdateLineTextPosition()));
            ((AddPath)DictStatus[typeof(AddPath)]).Paths
                .ForEach(path => path.GroupTextBlockVisual3D?.AlignWithCamera(GetXaml?.Invoke()?.Camera1));
        }
    }
}
