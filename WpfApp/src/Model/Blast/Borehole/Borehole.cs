/*
 * Represents a borehole in the 3D blast scene as a vertical TubeLineVisual3D, with an optional
 * LabelHole and a drag-connection Triangle. Property setters keep the visuals in step with the
 * data: StartPosition moves the tube and rebuilds the triangle, Diameter flows into
 * DiameterVisual, which sets the tube radius, and Label and DetonatingTiming push text into
 * LabelHole. RegisterMe adds the tube to the blast's main visual, then RegisterEvents adds the
 * borehole to blast.Boreholes and to the 3D event manager. DeleteMe undoes these steps and also
 * removes the label and triangle. Mouse enter and leave swap the tube material, and every mouse
 * handler forwards to blast.Status.
 */
using Ab3d.Common.EventManager3D;
using Ab3d.Visuals;
using WpfApp.Util;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using WpfApp.Model._3D_environment;
using WpfApp.Util.Texts;
using System.Linq;


namespace WpfApp.Model.Blast.Borehole
{
    public abstract class Borehole : _3DObject
    {
        /// <summary>
        /// GetBlast may return null, and the numbering then works from an empty list. The Number is
        /// taken from the boreholes already in the blast, because this one is only added when
        /// RegisterEvents runs.
        /// </summary>
        protected Borehole(Func<Blast> GetBlast) : base(GetBlast)
        {
            var blast = GetBlast();

            var boreholes = blast?.Boreholes ?? new();

            Number = StaticUtilities.GetIntermediateNumber(boreholes.Select(hole => hole.Number).ToList());

            // The initial triangle has size 1 at the origin, so ConnectionVisual is not null right
            // after construction.
            ConnectionVisual = new Triangle(1, new());
        }
        public LabelHole LabelHole { get; set; }

        public Triangle ConnectionVisual { get; set; }


      
        private string label = "";

        public string Label
        {
            get => label; set
            {
                label = value;
                // Text is only pushed when a LabelHole is attached. A LabelHole attached later
                // does not receive the current label from here.
                if (LabelHole != null)
                {
                    LabelHole.TextLabelHole = value;
                }
            }
        }


        public int Number { get; set; }

        private Point3D startPosition = new Point3D(0, 0, 0);

        public Point3D StartPosition
        {
            set
            {
                // The setter does nothing when the value is unchanged. This is what lets
                // Ab3dVisual_GeometryChanged assign StartPosition without redoing the work each
                // time.
                if (startPosition != value)
                {
                    startPosition = value;

                    var modelV = GetShape();

                    // The tube runs from 0.1 above the point down to the point itself. For
                    // example, (3,4,0) gives a tube from (3,4,0.1) to (3,4,0).
                    modelV.StartPosition = new Point3D(StartPosition.X, StartPosition.Y, StartPosition.Z + 0.1);

                    modelV.EndPosition = StartPosition;

          
                    // The triangle is created at StartPosition, so it has to be rebuilt whenever
                    // the position changes.
                    UpdateTriangleConnection();
                }

            }
            get => startPosition;
        }



        private double diameter = 0.102;

        public double Diameter
        {
            get => diameter; set
            {
                if (diameter != value)
                {
                    diameter = value;

                    // Each real diameter change overwrites DiameterVisual. A visual diameter set
                    // directly stays in place only until the next Diameter change.
                    DiameterVisual = Diameter;
                }
            }
        }

        private double diameterVisual = 0.102;

        public double DiameterVisual
        {
            get => diameterVisual; set
            {
                if (diameterVisual != value)
                {
                    diameterVisual = value;

                    var modelV = GetShape();

                    // The radius is half the visual diameter, so 0.102 gives 0.051.
                    // SetCurrentValue changes the dependency property without clearing any binding
                    // on it.
                    modelV.SetCurrentValue(TubeLineVisual3D.RadiusProperty, (diameterVisual / 2));

                }

            }
        }

        private double? detonatingTiming = null;

        public double? DetonatingTiming
        {
            get => detonatingTiming; set
            {
                detonatingTiming = value;

                // The label is refreshed on every assignment, even when the value is unchanged.
                UpdateTimingOnLabel();
            }
        }

        /// <summary>
        /// This amount is added to DiameterVisual to size the triangle. A visual diameter of 0.102
        /// gives a triangle size of 5.102.
        /// </summary>
        readonly double adjustSize = 5;

        private bool isConnected = false;

        public bool IsConnected
        {
            get => isConnected; set
            {
                isConnected = value;

                UpdateTriangleConnection();
            }
        }

        public void UpdateTriangleConnection()
        {
            // The old triangle is always removed first, so a rebuild never leaves two triangles in
            // TrianglesModelVisual3D. A connected borehole ends up with no triangle.
            DeleteTriangleBoreholeFromVisual();
            if (!isConnected)
            {
                var _blast = GetBlast?.Invoke();

                ModelVisual3D visual = _blast?.GetXaml().TrianglesModelVisual3D;

                ConnectionVisual = new Triangle(DiameterVisual + adjustSize,StartPosition);

                ConnectionVisual.CreateTriangle(_blast.GetXaml().MainViewport);

                // The new triangle is always built, but it is only added to the scene when the
                // configuration's ShowDragConnection is true.
                if (_blast.Configuration != null && _blast.Configuration.ShowDragConnection)
                {
                    visual?.Children.Add(ConnectionVisual.TriangleModelVisual);
                }
            } 

        }

        public void DeleteTriangleBoreholeFromVisual()
        {
            var blast = GetBlast?.Invoke();

            if(ConnectionVisual != null && ConnectionVisual.TriangleModelVisual != null)
            {
                ModelVisual3D visual = blast?.GetXaml().TrianglesModelVisual3D;

                visual?.Children.Remove(ConnectionVisual.TriangleModelVisual);
            }

        }

        public void UpdateTimingOnLabel()
        {
            if (LabelHole != null)
            {
                // A timing of -1 hides the timing text. Any other value, including null, shows it.
                if (DetonatingTiming == -1)
                {
                    LabelHole.TimmingIsVisible(false);
                }
                else
                {
                    LabelHole.TimmingIsVisible(true);

                    LabelHole.TextTimingHole = DetonatingTiming.ToString() ?? "0";
                }

            }

        }

        public TubeLineVisual3D GetShape()
        {
            // When Ab3dVisual is null, this returns a new tube that is not in the scene. Setters
            // called before UpdateMyShape therefore change nothing that is visible.
            return (TubeLineVisual3D)Ab3dVisual ?? new();
        }

        public override void UpdateMyShape()
        {
            
            // The tube is rebuilt from current state, one unit long upward from StartPosition,
            // with 20 segments. The new visual is not added to the scene here; RegisterMe does
            // that.
            Ab3dVisual = new TubeLineVisual3D
            {
                StartPosition = StartPosition,

                EndPosition = new(StartPosition.X, StartPosition.Y, StartPosition.Z + 1),

                Radius = DiameterVisual / 2,

                Segments = 20,

                Material = NormalMaterial,

                IsVisible = IsVisible
            };

      

        }

        public override void Ab3dVisual_GeometryChanged(object? sender, EventArgs e)
        {
            var modelV = GetShape();

            // Z is flattened to 0 before the value goes back through the StartPosition setter. A
            // tube start of (3,4,0.1) gives StartPosition (3,4,0).
            StartPosition = new Point3D(modelV.StartPosition.X, modelV.StartPosition.Y, 0);

            // This reverses the radius rule in DiameterVisual, so a radius of 0.051 becomes 0.102.
            DiameterVisual = modelV.Radius * 2;

        }

        public override void IsSelectedChanged()
        {
        }

        public override void VisualEventSource3D_MouseDown(object? sender, MouseButton3DEventArgs e)
        {
            if(GetBlast != null)
            {
                GetBlast()?.Status?.VisualEventSource3D_MouseDownGeneral(sender, e, GetBlast());
            }
          
        }

        public override void VisualEventSource3D_MouseEnter(object? sender, Mouse3DEventArgs e)
        {
            // Hits on anything that is not a tube are ignored, material change and forwarding
            // included.
            if (e.HitObject is not TubeLineVisual3D tubeVisual3D) return;

            tubeVisual3D.Material = MouseMoveMaterial;

            if (GetBlast != null)
            {
                // Enter and leave pass null as the blast argument to Status, while down, move and
                // up pass the blast.
                GetBlast()?.Status?.VisualEventSource3D_MouseEnterGeneral(sender, e, null);
            }
        }

        public override void VisualEventSource3D_MouseLeave(object? sender, Mouse3DEventArgs e)
        {
            if (e.HitObject is not TubeLineVisual3D tubeVisual3D) return;

            tubeVisual3D.Material = NormalMaterial;

            if (GetBlast != null)
            {
                GetBlast()?.Status?.VisualEventSource3D_MouseLeaveGeneral(sender, e, null);
            }
        }

        public override void VisualEventSource3D_MouseMove(object? sender, Mouse3DEventArgs e)
        {
            if (GetBlast != null)
            {
                GetBlast()?.Status?.VisualEventSource3D_MouseMoveGeneral(sender, e, GetBlast());
            }
        }

        public override void VisualEventSource3D_MouseUp(object? sender, MouseButton3DEventArgs e)
        {
            if (GetBlast != null)
            {
                GetBlast()?.Status?.VisualEventSource3D_MouseUpGeneral(sender, e, GetBlast());
            }
        }

        public override void DeleteMe()
        {
            var blast = GetBlast?.Invoke();
            var visual = blast?.GetXaml().MainModelVisual3D;

            visual?.Children.Remove(Ab3dVisual);

            // The borehole is removed from the list before it leaves the event manager, and the
            // label and triangle are removed last.
            blast?.Boreholes.Remove(this);

            blast?.EventManager3D?.RemoveEventSource3D(VisualEventSource3D);

            LabelHole?.DeleteMe(this);

            DeleteTriangleBoreholeFromVisual();
        }

        public override _3DObject RegisterMe()
        {
            var blast = GetBlast?.Invoke();
            var visual = blast?.GetXaml().MainModelVisual3D;

            // This adds the current Ab3dVisual, so UpdateMyShape has to run first for the tube to
            // appear.
            visual?.Children.Add(Ab3dVisual);

            RegisterEvents();

            return this;
        }

        public void RegisterEvents()
        {
            var blast = GetBlast?.Invoke();

            // Boreholes is a List, so registering twice adds this borehole twice.
            blast?.Boreholes.Add(this);

            blast?.EventManager3D?.RegisterEventSource3D(VisualEventSource3D);
        }

        internal void SetColorLabel(Color color)
        {
            LabelHole?.SetColorLabel(color);
        }
    }



}
