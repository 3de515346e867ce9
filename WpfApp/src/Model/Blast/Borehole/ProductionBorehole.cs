/*
 * Borehole kind for production holes. It takes its three materials from the blast configuration
 * and registers handlers for the add, delete and move memento actions. Each handler finds or
 * rebuilds the borehole by Id in the blast's list and makes sure it has a LabelHole with its
 * number and label drawn. It then removes that borehole, registers the rebuilt one, or moves it
 * along with its texts.
 */
using Ab3d.Visuals;
using SharpDX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using WpfApp.Model.Blast.Configuration;
using WpfApp.Util;
using WpfApp.Util.UndoRedo;
using static System.Net.Mime.MediaTypeNames;
using Color = System.Windows.Media.Color;
using Point3D = System.Windows.Media.Media3D.Point3D;

namespace WpfApp.Model.Blast.Borehole
{
    public class ProductionBorehole : Borehole
    {
        public ProductionBorehole(Func<Blast?> GetBlast) : base(GetBlast)
        {
        }

        public override object GetCopy()
        {
            // Snapshot as a value tuple of position, diameter, Id, number, label and timing.
            var copy = (StartPosition, Diameter, Id, Number, Label, DetonatingTiming);
            return copy;
        }
        public override void FillActionsDictionary()
        {
            // Binds each memento action to the handler below that carries it out for this
            // borehole's Id.
            ActionsDictionary.Add(MementoActions.AddBorehole, ActionAddBorehole);
            ActionsDictionary.Add(MementoActions.DeleteBorehole, ActionDeleteBorehole);
            ActionsDictionary.Add(MementoActions.MoveBorehole, ActionMoveBorehole);
        }

        public override void UpdateMaterial()
        {
            // NormalMaterial, MouseMoveMaterial and SelectedMaterial come from the configuration's
            // three production colours. When the blast or its configuration is missing, the ??
            // falls back to gray, pink and red.
            NormalMaterial = new DiffuseMaterial(
                new SolidColorBrush(
                    GetBlast?.Invoke()?.Configuration?.Color1ProductionBorehole.ToColor() ?? Colors.Gray
                )
            );
            MouseMoveMaterial = new DiffuseMaterial(
               new SolidColorBrush(
                    GetBlast?.Invoke()?.Configuration?.Color2ProductionBorehole.ToColor() ?? Colors.Pink
                )
            );
            SelectedMaterial = new DiffuseMaterial(
               new SolidColorBrush(
                    GetBlast?.Invoke()?.Configuration?.Color3ProductionBorehole.ToColor() ?? Colors.Red
                )
            );
        }

        /// <summary>
        /// Removes the borehole whose Id matches this one. With no blast the list is empty and
        /// nothing happens. A LabelHole is created and drawn first if missing, so the found
        /// borehole has one before DeleteMe runs.
        /// </summary>
        protected void ActionAddBorehole(object o)
        {
            var blast = GetBlast?.Invoke();
            var list = blast?.Boreholes ?? new List<WpfApp.Model.Blast.Borehole.Borehole>();
            var find = list.FirstOrDefault(hole => hole.Id == Id);
            if(find != null)
            {
                if(find.LabelHole == null)
                {
                    find.LabelHole = new LabelHole().RegisterMe(find);
                    find.LabelHole.DrawNumeberOnVisual3D();
                    find.LabelHole.DrawLabelOnVisual3D();
                }
            }
            find?.DeleteMe();

        }

        protected void ActionDeleteBorehole(object o)
        {
            var blast = GetBlast?.Invoke();
            // Rebuilds the deleted borehole as a new ProductionBorehole that carries this object's
            // saved properties by name. IsVisible is forced to true, and the new borehole is
            // registered before its number and label are drawn.
            ProductionBorehole borehole = (ProductionBorehole)new ProductionBorehole(GetBlast).ChangeProperties<ProductionBorehole>
            (
                new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("StartPosition", StartPosition),
                    new Tuple<string, object>("Diameter", Diameter),
                    new Tuple<string, object>("DiameterVisual", DiameterVisual),
                    new Tuple<string, object>("IsVisible", true),
                    new Tuple<string, object>("Id", Id),
                    new Tuple<string, object>("Number", Number),
                    new Tuple<string, object>("Label", Label),
                    new Tuple<string, object>("IsConnected", IsConnected),
                    new Tuple<string, object>("DetonatingTiming", DetonatingTiming)
                }
            ).RegisterMe();
            if (borehole.LabelHole == null)
            {
                borehole.LabelHole = new LabelHole().RegisterMe(borehole);
                borehole.LabelHole.DrawNumeberOnVisual3D();
                borehole.LabelHole.DrawLabelOnVisual3D();
            }
        }
        protected void ActionMoveBorehole(object o)
        {
            // Expects a four-part tuple of previous point, new point, timing and label. Any other
            // payload is ignored.
            if (o is (Point3D prevPoint, Point3D actualPoint, double timing, var label))
            {
                var blast = GetBlast?.Invoke();
                var list = blast?.Boreholes ?? new List<Borehole>();
                Borehole? borehole = list.FirstOrDefault(hole => hole.Id == Id);
                if (borehole != null)
                {
                    // Toggles between the two points. If the borehole already sits within 0.001 of
                    // actualPoint it goes back to prevPoint, otherwise it goes to actualPoint, so
                    // the same entry works in both directions. For example, a borehole at (5,5,0)
                    // with an actualPoint of (5,5,0) returns to prevPoint.
                    borehole.StartPosition = Vector3.Distance(borehole.StartPosition.ToVector3(), actualPoint.ToVector3()) < 0.001f ? prevPoint : actualPoint;
                    if(borehole.LabelHole == null)
                    {
                        borehole.LabelHole = new LabelHole().RegisterMe(borehole);
                        borehole.LabelHole.DrawNumeberOnVisual3D();
                        borehole.LabelHole.DrawLabelOnVisual3D();
                    }
                    // Moves and reorients the texts by how far their anchors shifted. A LabelHole
                    // created just above was drawn at the new position, so its number and label
                    // get a zero delta.
                    borehole.LabelHole.UpdatePositionRotationLabel();
                }
            }
        }
    }
}
