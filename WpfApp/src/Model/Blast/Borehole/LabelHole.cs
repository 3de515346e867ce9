/*
 * Places three camera-facing texts for one borehole and keeps them placed: its number, its label
 * and its timing, all added to the blast view's InstancedTextNode. RegisterMe must run first,
 * because every position and camera lookup reaches the borehole and its blast through the closure
 * it stores. The Draw methods create each text once, at an anchor offset from the borehole's
 * StartPosition along the third camera-plane vector, then centre it and turn it toward the camera.
 * UpdatePositionRotationLabel later shifts the texts by how far their anchors have moved since the
 * saved backups, and reorients them. DeleteMe removes all three texts and clears the references so
 * they can be drawn again.
 */
using Ab3d.DirectX.Models;
using Ab3d.Visuals;
using SharpDX;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using WpfApp.Util;
using Color = System.Windows.Media.Color;

namespace WpfApp.Model.Blast.Borehole
{
    public class LabelHole
    {
        /// <summary>
        /// Set only by RegisterMe. Every position getter invokes it to reach the borehole and,
        /// through it, the blast and camera.
        /// </summary>
        private Func<Borehole>? getBorehole;
         
        /// <summary>
        /// Anchors where each text was last placed. UpdatePositionRotationLabel moves a text by the
        /// difference between its current anchor and this value, then overwrites it.
        /// </summary>
        private Point3D positionNumberBackup = new Point3D();
        private Point3D positionTimingBackup = new Point3D();
        private Point3D positionLabelBackup = new Point3D();

        private string textNumberHole = "";

        public string TextNumberHole
        {
            get => textNumberHole;
            // Assigning also rewrites an already created number instance. Before
            // DrawNumeberOnVisual3D runs, it only stores the value that creation will use.
            set
            {
                textNumberHole = value;
                UpdateNumberInstanceTextUp();
            }
        }

        private string textTimingHole = "";

        public string TextTimingHole
        {
            get => textTimingHole;
            // Rewrites the timing instance if it exists. Otherwise the stored value is the text
            // DrawTimingOnVisual3D will add.
            set
            {
                textTimingHole = value;
                UpdateTimingInstanceTextDown();
            }
        }

        private string textLabelHole = "";
        public string TextLabelHole
        {
            get => textLabelHole;
            // Only updates an existing label instance, because DrawLabelOnVisual3D creates the
            // label from borehole.Label and not from this field.
            set
            {
                textLabelHole = value;
                UpdateLabelInstanceTextDown();
            }
        }

        public double MinSize { get; set; } = .5;
        public double MaxSize { get; set; } = 5;

        public InstancedText? NumberBoreholeInstanceTextUp { get; set; }
        public InstancedText? LabelBoreholeInstanceTextUp { get; set; }
        public InstancedText? TimingInstanceTextDown { get; set; }

        /// <summary>
        /// StartPosition of the registered borehole, or the origin when none is registered.
        /// </summary>
        public Point3D CurrentPossitionLabel => getBorehole?.Invoke().StartPosition ?? new Point3D();

        /// <summary>
        /// Fixed height given to every text anchor, replacing whatever Z the offset produced.
        /// </summary>
        private readonly double PositionZ = 30;


        private Point3D positionTiming
        {
            get
            {
                Vector3D visionCameraNormalVector = new Vector3D();

                if (getBorehole?.Invoke() is Borehole borehole)
                {
                    if (borehole.GetBlast?.Invoke() is Blast blast)
                    {
                        // Only the third vector of the camera plane orientation is used to offset
                        // the text.
                        blast.GetXaml().Camera1.GetCameraPlaneOrientation(out _, out _, out visionCameraNormalVector);
                    }
                }

                // Normalizing makes the offset below a distance in scene units, whatever the
                // vector's length.
                visionCameraNormalVector.Normalize();
                // -D/2 - D*0.5 is minus the full DiameterVisual, so the timing sits on the
                // opposite side from the number. For a DiameterVisual of 2 the offset is -2.
                double distanceFromCenter = -getBorehole.Invoke().DiameterVisual / 2d - (getBorehole.Invoke().DiameterVisual * .5);
                var instancePosition = CurrentPossitionLabel + (visionCameraNormalVector.ToVector3().ToCanonicBase().ToVector3D() * distanceFromCenter);
                // Overwriting Z keeps all three texts at one height, so only the X and Y of the
                // offset take effect.
                instancePosition.Z = PositionZ;
                return instancePosition;
            }
        }

        private Point3D positionNumber
        {
            get
            {

                Vector3D visionCameraNormalVector = new Vector3D();

                if (getBorehole?.Invoke() is Borehole borehole)
                {
                    if (borehole.GetBlast?.Invoke() is Blast blast)
                    {
                        blast.GetXaml().Camera1.GetCameraPlaneOrientation(out _, out _, out visionCameraNormalVector);
                    }
                }

                visionCameraNormalVector.Normalize();

                // konvert z rozmeru boreholu na realny rozmer
                double distanceFromCenter = getBorehole.Invoke().DiameterVisual / 2d;


                // The number anchor is half the DiameterVisual along the camera vector: 1 for a
                // diameter of 2, between the timing at -2 and the label at 3.
                var instancePosition = CurrentPossitionLabel + (visionCameraNormalVector.ToVector3().ToCanonicBase().ToVector3D() * distanceFromCenter);
                instancePosition.Z = PositionZ;
                return instancePosition;

            }
        }
        private Point3D positionLabel
        {
            get
            {
                Vector3D visionCameraNormalVector = new Vector3D();
                if (getBorehole?.Invoke() is Borehole borehole)
                {
                    if (borehole.GetBlast?.Invoke() is Blast blast)
                    {
                        blast.GetXaml().Camera1.GetCameraPlaneOrientation(out _, out _, out visionCameraNormalVector);
                    }
                }

                visionCameraNormalVector.Normalize();

                // konvert z rozmeru boreholu na realny rozmer
                double distanceFromCenter = (getBorehole.Invoke().DiameterVisual / 2d + (getBorehole.Invoke().DiameterVisual * .5))+1;


                // D/2 + D*0.5 + 1 is one diameter plus one unit, so a DiameterVisual of 2 puts the
                // label 3 units out, past the number at 1.
                var instancePosition = CurrentPossitionLabel + (visionCameraNormalVector.ToVector3().ToCanonicBase().ToVector3D() * distanceFromCenter);
                instancePosition.Z = PositionZ;
                return instancePosition;
            }
        }


        /// <summary>
        /// Binds the borehole through a closure and fills TextNumberHole from its Number. It
        /// returns this so it can be chained after construction, and it must come before any Draw
        /// or Update call, since the position getters invoke the closure.
        /// </summary>
        public LabelHole RegisterMe(Borehole borehole)
        {
            getBorehole = ()=> borehole;
            SetNumberBoreholeText();
            return this;
        }
        /// <summary>
        /// Creates the number text on the first call only. On every call it reorients the text to
        /// the current camera and saves its anchor as the backup used by
        /// UpdatePositionRotationLabel.
        /// </summary>
        public void DrawNumeberOnVisual3D()
        {
            Vector3D visionCameraNormalVectorX = new Vector3D();
            Vector3D visionCameraNormalVectorY = new Vector3D();
            Vector3D visionCameraNormalVectorZ = new Vector3D();
            bool isNewNumberText = false;

            if (getBorehole?.Invoke() is Borehole borehole)
            {
                if (borehole.GetBlast?.Invoke() is Blast blast)
                {


                    float distance = Vector3.Distance(blast.GetXaml().Camera1.GetCameraPosition().ToVector3(), blast.GetXaml().Camera1.TargetPosition.ToVector3());

                    // Text size scales with the camera's distance to its target times the view
                    // model FontSize: a distance of 100 and a FontSize of 0.02 give a size of 2.
                    double viewSize = distance * blast.GetXaml().BoreholeControlView.ViewModel.FontSize;

                    blast.GetXaml().Camera1.GetCameraPlaneOrientation(out visionCameraNormalVectorX, out visionCameraNormalVectorY, out visionCameraNormalVectorZ);

                    // Only the first call adds text; later calls only reorient the existing one.
                    if (NumberBoreholeInstanceTextUp == null)
                    {
                        // AddText receives the anchor converted by ToAb4dBase. If the view has no
                        // text node, the ?. chain leaves the field null, so a later call tries
                        // again.
                        NumberBoreholeInstanceTextUp = blast?.GetXaml()?.InstancedTextNode?.AddText(TextNumberHole, Colors.Black, positionNumber.ToAb4dBase(), viewSize);
                        isNewNumberText = true;
                    }
                }
            }

            if (NumberBoreholeInstanceTextUp != null && isNewNumberText)
            {
                // Centring moves the text by half its width, so it is done only when the text is
                // created.
                CentrilezeTextPosition(NumberBoreholeInstanceTextUp);
            }
            // The camera plane vectors are passed in Y, Z, X order, together with the size
            // GetTextSize currently reports.
            NumberBoreholeInstanceTextUp?.SetOrientation(ref visionCameraNormalVectorY, ref visionCameraNormalVectorZ, ref visionCameraNormalVectorX, NumberBoreholeInstanceTextUp.GetTextSize());

            // Saved after creation, so the next UpdatePositionRotationLabel moves the text only by
            // later changes.
            positionNumberBackup = positionNumber;
        }

        /// <summary>
        /// Same flow as DrawNumeberOnVisual3D, but for the label text, whose content comes from
        /// borehole.Label.
        /// </summary>
        public void DrawLabelOnVisual3D()
        {
            Vector3D visionCameraNormalVectorX = new Vector3D();
            Vector3D visionCameraNormalVectorY = new Vector3D();
            Vector3D visionCameraNormalVectorZ = new Vector3D();
            bool isNewLabelText = false;

            if (getBorehole?.Invoke() is Borehole borehole)
            {
                if (borehole.GetBlast?.Invoke() is Blast blast)
                {


                    float distance = Vector3.Distance(blast.GetXaml().Camera1.GetCameraPosition().ToVector3(), blast.GetXaml().Camera1.TargetPosition.ToVector3());

                    double viewSize = distance * blast.GetXaml().BoreholeControlView.ViewModel.FontSize;

                    blast.GetXaml().Camera1.GetCameraPlaneOrientation(out visionCameraNormalVectorX, out visionCameraNormalVectorY, out visionCameraNormalVectorZ);

                    if (LabelBoreholeInstanceTextUp == null)
                    {
                        LabelBoreholeInstanceTextUp = blast?.GetXaml()?.InstancedTextNode?.AddText(borehole.Label, Colors.Black, positionLabel.ToAb4dBase(), viewSize);
                        isNewLabelText = true;
                    }
                }
            }

            if (LabelBoreholeInstanceTextUp != null && isNewLabelText)
            {
                CentrilezeTextPosition(LabelBoreholeInstanceTextUp);
            }
            LabelBoreholeInstanceTextUp?.SetOrientation(ref visionCameraNormalVectorY, ref visionCameraNormalVectorZ, ref visionCameraNormalVectorX, LabelBoreholeInstanceTextUp.GetTextSize());


            // The backup must match where the label now stands, or the next update would add a
            // spurious shift.
            positionLabelBackup = positionLabel;
        }
        /// <summary>
        /// Unlike the other two draw methods, this returns at once when the timing text already
        /// exists. Later reorientation is left to UpdatePositionRotationLabel.
        /// </summary>
        public void DrawTimingOnVisual3D()
        {
            if (TimingInstanceTextDown != null)
            {
                return;
            }

            Vector3D visionCameraNormalVectorX = new Vector3D();
            Vector3D visionCameraNormalVectorY = new Vector3D();
            Vector3D visionCameraNormalVectorZ = new Vector3D();

            if (getBorehole?.Invoke() is Borehole borehole)
            {
                if (borehole.GetBlast?.Invoke() is Blast blast)
                {


                    float distance = Vector3.Distance(blast.GetXaml().Camera1.GetCameraPosition().ToVector3(), blast.GetXaml().Camera1.TargetPosition.ToVector3());

                    double viewSize = distance * blast.GetXaml().BoreholeControlView.ViewModel.FontSize;

                    blast.GetXaml().Camera1.GetCameraPlaneOrientation(out visionCameraNormalVectorX, out visionCameraNormalVectorY, out visionCameraNormalVectorZ);
                    var instance = blast?.GetXaml()?.InstancedTextNode;
                    if (TimingInstanceTextDown == null)
                        TimingInstanceTextDown = instance?.AddText(TextTimingHole, Colors.Black, positionTiming.ToAb4dBase(), viewSize);
                    // The backup is saved only when the blast resolves, right after the text is
                    // placed.
                    positionTimingBackup = positionTiming;
                }
                TimingInstanceTextDown?.SetOrientation(ref visionCameraNormalVectorY, ref visionCameraNormalVectorZ, ref visionCameraNormalVectorX, TimingInstanceTextDown.GetTextSize());

                if (TimingInstanceTextDown != null)
                {
                    // Centring here runs only on creation, since the early return stops any later
                    // call before this point.
                    CentrilezeTextPosition(TimingInstanceTextDown);
                }
            }
        }

        /// <summary>
        /// Reaches the text node through the borehole passed in, not the registered one. The three
        /// references are cleared only when a blast is found; after that, the Draw methods create
        /// fresh texts.
        /// </summary>
        public void DeleteMe(Borehole borehole)
        {
            if (borehole.GetBlast is not null)
            {
                if (borehole.GetBlast.Invoke() is Blast blast)
                {
                    var instance = blast?.GetXaml()?.InstancedTextNode;
                    instance?.RemoveText(NumberBoreholeInstanceTextUp);
                    instance?.RemoveText(LabelBoreholeInstanceTextUp);
                    instance?.RemoveText(TimingInstanceTextDown);
                    NumberBoreholeInstanceTextUp = null;
                    LabelBoreholeInstanceTextUp = null;
                    TimingInstanceTextDown = null;
                }
            }
        }
        public void NumberIsVisible(bool isVisible)
        {
            if (isVisible)
            {
                // Empty texts are left as they are. A null instance passes this test, because null
                // differs from the empty string, but the ?. call then does nothing.
                if(NumberBoreholeInstanceTextUp?.Text != "")
                {
                    NumberBoreholeInstanceTextUp?.Show();
                }
            }
            else
            {
                if (NumberBoreholeInstanceTextUp?.Text != "")
                {
                    NumberBoreholeInstanceTextUp?.Hide();
                }
            }
        }
        /// <summary>
        /// Same rule as NumberIsVisible, applied to the label text.
        /// </summary>
        public void LabelIsVisible(bool isVisible)
        {
            if (isVisible)
            {
                if (LabelBoreholeInstanceTextUp?.Text != "")
                {
                    LabelBoreholeInstanceTextUp?.Show();
                }
            }
            else
            {
                if (LabelBoreholeInstanceTextUp?.Text != "")
                {
                    LabelBoreholeInstanceTextUp?.Hide();
                }
            }
        }

        /// <summary>
        /// Same rule as NumberIsVisible, applied to the timing text.
        /// </summary>
        public void TimmingIsVisible(bool isVisible)
        {
            if (isVisible)
            {
                if (TimingInstanceTextDown?.Text != "")
                {
                    TimingInstanceTextDown?.Show();
                }
            }
            else
            {
                if (TimingInstanceTextDown?.Text != "")
                {
                    TimingInstanceTextDown?.Hide();
                }
            }
        }
        public void SetNumberBoreholeText()
        {
            // Falls back to the empty string when no borehole is registered. It goes through the
            // property, so an existing number instance is updated too.
            TextNumberHole = getBorehole?.Invoke()?.Number.ToString()??"";
        }

        public void UpdateNumberInstanceTextUp()
        {
            NumberBoreholeInstanceTextUp?.ChangeText(TextNumberHole);
        }

        private void UpdateTimingInstanceTextDown()
        {
            TimingInstanceTextDown?.ChangeText(TextTimingHole);
        }
        private void UpdateLabelInstanceTextDown()
        {
            LabelBoreholeInstanceTextUp?.ChangeText(TextLabelHole);
        }

        /// <summary>
        /// Recolours only the number text, and only when it exists and is not empty. The label and
        /// timing texts keep their colour.
        /// </summary>
        public void SetColorLabel(Color color)
        {
            if(NumberBoreholeInstanceTextUp != null && NumberBoreholeInstanceTextUp.Text != "")
            {
                NumberBoreholeInstanceTextUp?.ChangeColor(color);
            }
            
        }

        /// <summary>
        /// Shifts the text left along X by half its bounds width so it is centred on its anchor: a
        /// width of 4 moves it by -2. Each call shifts it again, so callers run it only right after
        /// creation. Nothing happens unless the registered borehole and its blast both resolve.
        /// </summary>
        internal void CentrilezeTextPosition(InstancedText instancedText)
        {
            if (getBorehole?.Invoke() is Borehole borehole)
            {
                if (borehole.GetBlast?.Invoke() is Blast blast)
                {

                    instancedText?.Move(new Vector3D((-instancedText.TextBounds.SizeX) / 2, 0, 0));
                }
            }
        }

        /// <summary>
        /// Follows the borehole and the camera. It moves each text by how far its anchor changed
        /// since the last save, resets the backups, then reorients all three texts. For example, a
        /// number backup of (10,5,30) and a new anchor of (12,5,30) give a move of (2,0,0); Z never
        /// changes because every anchor is fixed at 30.
        /// </summary>
        internal void UpdatePositionRotationLabel()
        {
            Vector3D newPosLabelNumber = positionNumber - positionNumberBackup; // menim pozici čisla
            Vector3D newPosLabelTiming = positionTiming - positionTimingBackup;
            Vector3D newPosLabelLabel = positionLabel - positionLabelBackup;


            // Empty texts are not moved. A null instance passes the test, but Move is then not
            // called.
            if (NumberBoreholeInstanceTextUp?.Text != "")
            {
                // The delta goes through the same ToAb4dBase conversion as the anchors given to
                // AddText.
                NumberBoreholeInstanceTextUp?.Move(newPosLabelNumber.ToVector3().ToAb4dBase().ToVector3D());


            }
            if (TimingInstanceTextDown?.Text != "")
            {
                TimingInstanceTextDown?.Move(newPosLabelTiming.ToVector3().ToAb4dBase().ToVector3D());
            }
            if (LabelBoreholeInstanceTextUp?.Text != "")
            {
                LabelBoreholeInstanceTextUp?.Move(newPosLabelLabel.ToVector3().ToAb4dBase().ToVector3D());
            }
            // Backups must be refreshed after moving; leaving them stale would repeat the same
            // delta on the next call.
            positionTimingBackup = positionTiming;
            positionNumberBackup = positionNumber;
            positionLabelBackup = positionLabel;


            Vector3D visionCameraNormalVectorX = new Vector3D();
            Vector3D visionCameraNormalVectorY = new Vector3D();
            Vector3D visionCameraNormalVectorZ = new Vector3D();
            if (getBorehole?.Invoke() is Borehole borehole)
            {
                if (borehole.GetBlast?.Invoke() is Blast blast)
                {
                    // Orientation uses the same Y, Z, X vector order as the draw methods.
                    blast.GetXaml().Camera1.GetCameraPlaneOrientation(out visionCameraNormalVectorX, out visionCameraNormalVectorY, out visionCameraNormalVectorZ);
                    NumberBoreholeInstanceTextUp?.SetOrientation(ref visionCameraNormalVectorY, ref visionCameraNormalVectorZ, ref visionCameraNormalVectorX, NumberBoreholeInstanceTextUp.GetTextSize());
                    LabelBoreholeInstanceTextUp?.SetOrientation(ref visionCameraNormalVectorY, ref visionCameraNormalVectorZ, ref visionCameraNormalVectorX, LabelBoreholeInstanceTextUp.GetTextSize());
                    TimingInstanceTextDown?.SetOrientation(ref visionCameraNormalVectorY, ref visionCameraNormalVectorZ, ref visionCameraNormalVectorX, TimingInstanceTextDown.GetTextSize());

                }
            }


        }

    }
}
