/*
 * Base class for objects of the blast drawn in the 3D scene. Its constructor calls the abstract
 * UpdateMaterial and UpdateMyShape before the subclass constructor body runs, so those overrides
 * must set Ab3dVisual without relying on anything that body sets. It then hooks the visual's
 * geometry changes and its mouse events to virtual handlers that subclasses override. The
 * IsVisible and IsSelected setters push their new state to the visual and to IsSelectedChanged.
 * GetCopy gives the Id as the undo snapshot.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Ab3d.Common.EventManager3D;
using Ab3d.Utilities;
using Ab3d.Visuals;
using WpfApp.Util.UndoRedo;

namespace WpfApp.Model._3D_environment
{
    /// <summary>
    /// An object of the blast drawn in the 3D scene: it builds its Ab3d visual and materials, hears
    /// the mouse through its event source and offers its undo/redo actions.
    /// </summary>
    public abstract class _3DObject : MementoActionsControl
    {
        protected _3DObject(Func<Blast.Blast> GetBlast)
        {
            this.GetBlast = GetBlast;
            // These are virtual calls from a base constructor: the subclass's field initializers
            // have already run, but its constructor body has not.
            UpdateMaterial();
            UpdateMyShape();
            // Only a BaseVisual3D raises GeometryChanged; other visuals are not hooked.
            if (Ab3dVisual is BaseVisual3D visual) visual.GeometryChanged += Ab3dVisual_GeometryChanged;
            // An event source created by a subclass during the update calls is kept; otherwise a
            // new one wraps Ab3dVisual.
            VisualEventSource3D ??= new VisualEventSource3D(Ab3dVisual);
            VisualEventSource3D.MouseDown += VisualEventSource3D_MouseDown;
            VisualEventSource3D.MouseUp += VisualEventSource3D_MouseUp;
            VisualEventSource3D.MouseEnter += VisualEventSource3D_MouseEnter;
            VisualEventSource3D.MouseLeave += VisualEventSource3D_MouseLeave;
            VisualEventSource3D.MouseMove += VisualEventSource3D_MouseMove;
        }

        public Func<Blast.Blast> GetBlast { get; set; }

        public ModelVisual3D Ab3dVisual { get; set; }

        public VisualEventSource3D VisualEventSource3D { get; set; }

        public Material NormalMaterial { get; set; }
        public Material MouseMoveMaterial { get; set; }
        public Material SelectedMaterial { get; set; }

        private bool isVisible = true;

        public bool IsVisible
        {
            get => isVisible;
            set
            {
                isVisible = value;
                // For a visual that is not a BaseVisual3D, only the flag changes.
                if (Ab3dVisual is BaseVisual3D visual) visual.IsVisible = value;
            }
        }

        private bool isSelected;

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                // The hook runs on every assignment, including one that repeats the current value.
                IsSelectedChanged();
            }
        }

        /// <summary>
        /// Sets the named properties, in the order given, and gives the object back, e.g. to
        /// rebuild a deleted object from its saved values.
        /// </summary>
        public _3DObject ChangeProperties<T>(List<Tuple<string, object>> properties) where T : _3DObject
        {
            // Names are applied in list order, so a name given twice ends with its last value; a
            // name T lacks is skipped, and a value of the wrong type makes SetValue throw.
            foreach (var (name, value) in properties)
            {
                typeof(T).GetProperty(name)?.SetValue(this, value);
            }
            return this;
        }

        public override object GetCopy() => Id;

        public abstract void UpdateMaterial();
        public abstract void UpdateMyShape();
        public abstract _3DObject RegisterMe();
        public abstract void DeleteMe();

        public virtual void IsSelectedChanged() { }
        public virtual void Ab3dVisual_GeometryChanged(object sender, EventArgs e) { }
        public virtual void VisualEventSource3D_MouseDown(object sender, MouseButton3DEventArgs e) { }
        public virtual void VisualEventSource3D_MouseUp(object sender, MouseButton3DEventArgs e) { }
        public virtual void VisualEventSource3D_MouseEnter(object sender, Mouse3DEventArgs e) { }
        public virtual void VisualEventSource3D_MouseLeave(object sender, Mouse3DEventArgs e) { }
        public virtual void VisualEventSource3D_MouseMove(object sender, Mouse3DEventArgs e) { }
    }
}
