using System.Windows.Media;
using System.Windows.Media.Media3D;
using Ab3d.DirectX.Models;
using WpfApp.Model.Blast;

namespace WpfApp.Util.Texts
{
    /// <summary>
    /// One text of the scene (a delay or a start time) drawn as an instanced text that faces the
    /// camera. Position is in the canonic base.
    /// </summary>
    public class LabelText
    {
        private readonly Blast blast;

        public LabelText(Blast blast)
        {
            this.blast = blast;
        }

        public InstancedText InstanceTextBlock { get; private set; }

        public string CurrentText { get; set; } = "";

        public double SizeText { get; set; }

        private Color color = Colors.Black;

        private Point3D position;

        /// <summary>
        /// A drawn text is moved to the new position at once.
        /// </summary>
        public Point3D Position
        {
            get => position;
            set
            {
                var move = value.ToAb4dBase() - position.ToAb4dBase();
                position = value;
                InstanceTextBlock?.Move(move);
            }
        }

        /// <summary>
        /// Draws the text once, turned to the camera; later calls keep the text already drawn.
        /// </summary>
        public void DrawOnVisual3D()
        {
            if (InstanceTextBlock != null) return;
            var node = blast?.GetXaml?.Invoke()?.InstancedTextNode;
            InstanceTextBlock = node?.AddText(CurrentText, color, Position.ToAb4dBase(), SizeText);
            if (InstanceTextBlock == null) return;
            blast.GetXaml().Camera1.GetCameraPlaneOrientation(out var planeNormal, out var width, out var height);
            InstanceTextBlock.SetOrientation(ref width, ref height, ref planeNormal, InstanceTextBlock.GetTextSize());
        }

        public void UpdateText()
        {
            InstanceTextBlock?.ChangeText(CurrentText);
        }

        public void DeleteMe()
        {
            blast?.GetXaml?.Invoke()?.InstancedTextNode?.RemoveText(InstanceTextBlock);
            InstanceTextBlock = null;
        }

        public void IsVisible(bool isVisible)
        {
            if (isVisible) InstanceTextBlock?.Show();
            else InstanceTextBlock?.Hide();
        }

        public void SetColorLabel(Color color)
        {
            this.color = color;
            InstanceTextBlock?.ChangeColor(color);
        }
    }
}
