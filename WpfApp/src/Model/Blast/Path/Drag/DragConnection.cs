/*
 * A drag connection between two boreholes that also shows its TimeConnection as 3D text. The text
 * sits near the line's midpoint, pushed sideways by 0.2 and lifted to Z 40. The constructor sizes
 * the text from the camera-to-target distance times the view model's FontSize, then draws it.
 * Changing TimeConnection updates the text in place, while changing SizeText removes and redraws
 * it. DeleteMe and HideConnection run the base behaviour and then the same step on the label.
 * UpdateLineTextPosition recomputes the offset and reorients the text to the camera, so it has to
 * be called after the camera or endpoints change.
 */
using Ab3d.Visuals;
using System;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
using WpfApp.Util;
using Newtonsoft.Json;
using SharpDX;
using WpfApp.Model._3D_environment;
using WpfApp.Util.Texts;
using Ab3d.Cameras;
using Vector3 = SharpDX.Vector3;
using WpfApp.Util.Mathes;

namespace WpfApp.Model.Blast.Path.Drag
{
    public class DragConnection : Connection
    {
        [JsonIgnore]
        public LabelText LabelText;

        private int timeConnection;

       public int TimeConnection
        {
            get => timeConnection;
            set
            {
                timeConnection = value;
                // Assigning the value updates LabelText at once, so it must only be set after the
                // constructor has created the label.
                UpdateTimeConnection();

            }
        }

        private double sizeText;

        [JsonIgnore]
        public double SizeText
        {
            get => sizeText;
            set
            {
                sizeText = value;
                UpdateSize();
            }
        }

        /// <summary>
        /// All labels share this fixed height, whatever the Z of the boreholes.
        /// </summary>
        readonly double _z = 40;
       
        readonly double adjustPosition = 0.2;
        private readonly Blast blast;

        public DragConnection((string, Point3D) boreholeFrom, (string, Point3D) boreholeTo, Func<Blast> blast) : base(boreholeFrom, boreholeTo, blast)
        {
            this.blast = blast();

            // The text scales with camera distance. A distance of 100 with FontSize 0.05 gives a
            // size of 5.
            var distance = SharpDX.Vector3.Distance(this.blast.GetXaml().Camera1.GetCameraPosition().ToVector3(),
                this.blast.GetXaml().Camera1.TargetPosition.ToVector3());

            var fontSize = distance * this.blast.GetXaml().BoreholeControlView.ViewModel.FontSize;

            LabelText = new LabelText(this.blast)
            {
                Position = MoveForwardByNormalVector(),
                CurrentText = TimeConnection.ToString(),
                SizeText = SizeText == 0? fontSize : SizeText

            };
            
            LabelText.DrawOnVisual3D();

        }

        private Point3D MoveForwardByNormalVector()
        {
            // The midpoint uses only X and Y; Z is set to the fixed label height.
            var middlePoint = new Point3D((BoreholeFrom.Item2.X + BoreholeTo.Item2.X) / 2, (BoreholeFrom.Item2.Y + BoreholeTo.Item2.Y) / 2, _z);

            blast.GetXaml().Camera1.GetCameraPlaneOrientation(out var viewerTopDirection, out var cameraUpDirection, out var cameraDirection);

            cameraDirection.Normalize();

            var normal = cameraDirection.ToVector3().ToCanonicBase();

            // The components are taken as (Y difference, X difference, Z difference). From (0,0)
            // to (2,0) this gives (0,-2,0), which normalises to (0,-1,0).
            var direction = new Vector3((float)(BoreholeFrom.Item2.Y - BoreholeTo.Item2.Y), (float)(BoreholeFrom.Item2.X - BoreholeTo.Item2.X),
                (float)(BoreholeFrom.Item2.Z - BoreholeTo.Item2.Z));

            direction.Normalize();

            // The direction is reversed when its angle to the camera-derived normal is greater
            // than 90.
            if (LinearAlgebra.AngleBetweenVectors(normal, direction) > 90)
            {
                direction *= -1;
            }

            // Midpoint (1,0,40) with direction (0,-1,0) and no reversal gives (1,-0.2,40). Z is
            // then forced back to 40.
            var point3DWithNormalVector = middlePoint.ToVector3() + (float)adjustPosition * direction;

            point3DWithNormalVector.Z = (float)_z;
       
            return point3DWithNormalVector.ToPoint3D();
        }

        public void UpdateTimeConnection()
        {
            LabelText.CurrentText = TimeConnection.ToString();

            LabelText.UpdateText();

        }

        private void UpdateSize()
        {
            LabelText.SizeText = SizeText;
            // The label is removed and drawn again so that the new size takes effect.
            LabelText.DeleteMe();
            LabelText.DrawOnVisual3D();

        }

        public override void DeleteMe()
        {
            // The base connection is removed first, then the label, which the base class does not
            // own.
            base.DeleteMe();
            LabelText.DeleteMe();
        }

        public void UpdateLineTextPosition()
        {
            LabelText.Position = MoveForwardByNormalVector();

            blast.GetXaml().Camera1.GetCameraPlaneOrientation(out var viewerTopDirection, out var cameraDirection, out var camerUpDirection);
            // The text block is reoriented to the current camera at its current text size, after
            // it has been moved.
            LabelText.InstanceTextBlock?.SetOrientation(ref cameraDirection, ref camerUpDirection, ref viewerTopDirection, LabelText.InstanceTextBlock.GetTextSize());

     
        }

        internal override void HideConnection()
        {
            base.HideConnection();
            LabelText.IsVisible(false);
        }
    }
}
