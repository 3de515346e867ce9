/*
 * A Path made of DragConnections, with a green marker at its start: a circle around the first
 * connection's source borehole and a green label showing StartTime. CreateCircleOnFirstConnection
 * clears any earlier marker and builds a new one. HideDragPathOnScene and ShowMe toggle visibility
 * without removing anything. UpdateFirstPosition moves the marker when the first connection's
 * start point changes. RecreateFirstPoint removes the marker when no connections are left, and
 * otherwise rebuilds it with the stored StartTime.
 */
using Ab3d.Cameras;
using Ab3d.Visuals;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using WpfApp.Model._3D_environment;
using WpfApp.Util;
using WpfApp.Util.Texts;

namespace WpfApp.Model.Blast.Path.Drag
{
    public class DragPath : Path
    {
        public LabelText LabelTimeText;

        readonly double positionTextAdjust = 1.5;
        /// <summary>
        /// Label offset on X and Y. It starts at 1.5 and is replaced by the circle radius whenever
        /// a source borehole is found.
        /// </summary>
        double adjustPositionXY = 1.5;

        readonly double sizeTextAdjustCircle = 1.2;

        readonly double positionZ = 30;

        readonly int maxSizeText = 10;

        private LineArcVisual3D FirstConnectionPoint {  get; set; }

        public double StartTime { get; set; }

        public void CreateCircleOnFirstConnection(Blast blast, double startTime)
        {
            // Any earlier circle and label are removed first, so repeated calls do not stack
            // markers.
            DeleteMe(blast.GetXaml().MainModelVisual3D);

            StartTime = startTime;

            // This throws if Connections is empty or if its first item is not a DragConnection.
            var firstConnection = (DragConnection) Connections.First();
            

            var borehole = blast.Boreholes.Find(borehole => borehole.Id == firstConnection.BoreholeFrom.Item1);


            var distance = SharpDX.Vector3.Distance(blast.GetXaml().Camera1.GetCameraPosition().ToVector3(), 
                blast.GetXaml().Camera1.TargetPosition.ToVector3());

            var fontSize = distance * blast.GetXaml().BoreholeControlView.ViewModel.FontSize;

            // When the borehole is found, the radius is half its visual diameter times 1.2, so a
            // visual diameter of 2 gives 1.2. Otherwise the radius is 10.
            var radius = borehole != null? (borehole.DiameterVisual / 2) * sizeTextAdjustCircle : maxSizeText;

            var size = borehole != null ? radius : 0;

            // With a radius of 1.2, the label goes to (x+1.2, y+1.2, 30), diagonally at the
            // circle's edge.
            adjustPositionXY = borehole != null ? size : positionTextAdjust;
                
            // A 0 to 360 arc with normal (0,0,1) makes a full circle lying flat in the XY plane at
            // the borehole's height.
            FirstConnectionPoint = new LineArcVisual3D
            {
                Segments = 30,
                LineColor = Colors.Green,
                CircleCenterPosition = firstConnection.BoreholeFrom.Item2,
                StartAngle = 0,
                EndAngle = 360,
                Radius =  radius,
                CircleNormal = new Vector3D( 0, 0, 1),

            };


            LabelTimeText = new LabelText(blast)
            {
                Position = new Point3D(firstConnection.BoreholeFrom.Item2.X + adjustPositionXY, firstConnection.BoreholeFrom.Item2.Y + adjustPositionXY, positionZ),
                CurrentText = startTime.ToString(),
                SizeText = borehole != null? fontSize : maxSizeText,
            };

            LabelTimeText.DrawOnVisual3D();

            LabelTimeText.SetColorLabel(Colors.Green);


            blast.GetXaml().MainModelVisual3D.Children.Add(FirstConnectionPoint);
        
        }

        public void DeleteMe(ModelVisual3D visual) 
        {
            if (FirstConnectionPoint != null)
            {
                // The references are kept after removal, so a later ShowMe sets IsVisible on a
                // circle that is no longer in the scene.
                visual.Children.Remove(FirstConnectionPoint);
            }

            LabelTimeText?.DeleteMe();
        }

        public void HideDragPathOnScene()
        {
            if (FirstConnectionPoint != null)
            {
                FirstConnectionPoint.IsVisible = false;
            }

            // Only DragConnections are hidden; any other connection type is left as it is.
            Connections.ForEach(c =>
            {
                if (c is DragConnection dc)
                { 
                   dc.HideConnection();
                }
                    
            });

            LabelTimeText?.IsVisible(false);



        }

        public void ShowMe()
        {
            if (FirstConnectionPoint != null)
            {
                FirstConnectionPoint.IsVisible = true;
            }

            Connections.ForEach(c =>
            {
                // Connections without a Line, or not of type DragConnection, are skipped. Shown
                // lines are repositioned from their stored endpoints.
                if(c.Line is not null && c is DragConnection line)
                {
                    line.Line.IsVisible = true;
                    line.UpdateLinePosition(line.BoreholeFrom.Item1, line.BoreholeFrom.Item2, line.BoreholeTo.Item2);
                    line.LabelText.IsVisible(true);
                }

            });

            // The marker is moved only when the first connection's start point no longer matches
            // the circle centre. The Count check keeps First from throwing.
            if(FirstConnectionPoint != null && Connections.Count > 0 && Connections.First().BoreholeFrom.Item2 != FirstConnectionPoint.CircleCenterPosition)
            {
                UpdateFirstPosition();
            }

            LabelTimeText?.IsVisible(true);


        }

        public void UpdateFirstPosition()
        {
            // This throws when Connections is empty, so callers check Count first.
            var adjustment = Connections.First().BoreholeFrom.Item2;

            if (FirstConnectionPoint != null && LabelTimeText != null)
            {

                FirstConnectionPoint.CircleCenterPosition = adjustment;
                // The label keeps the offset from the last CreateCircleOnFirstConnection call.
                LabelTimeText.Position = new Point3D(adjustment.X + adjustPositionXY, adjustment.Y + adjustPositionXY, positionZ);
            } 

        }

        internal void RecreateFirstPoint(Blast blast)
        {
            if(Connections.Count == 0)
            {
                DeleteMe(blast.GetXaml().MainModelVisual3D);
            }
            else
            {
                CreateCircleOnFirstConnection(blast,StartTime);
            }
        }
    }
}
