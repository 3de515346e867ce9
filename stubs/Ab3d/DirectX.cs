// Stand-in for Ab3d.DXEngine (Ab3d.DirectX): scene nodes, screen-space lines, line materials,
// instanced texts and the DirectX viewport. Plain: nodes keep their data and draw nothing.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Ab3d.DirectX.Materials;
using Ab3d.Visuals;
using SharpDX;
using Color = System.Windows.Media.Color;
using LineCap = Ab3d.Common.Models.LineCap;

namespace Ab3d.DirectX
{
    public abstract class SceneNode : IDisposable
    {
        public bool IsDisposed { get; private set; }
        /// <summary>
        /// Dispose here only sets IsDisposed, whereas DXEngine scene nodes release their DirectX
        /// resources when disposed.
        /// </summary>
        public virtual void Dispose() => IsDisposed = true;
    }

    public class ScreenSpaceLineNode : SceneNode
    {
        /// <summary>
        /// This stub only stores its arguments and draws nothing. DXEngine's ScreenSpaceLineNode
        /// renders the positions as lines in the material's colour and thickness.
        /// </summary>
        public ScreenSpaceLineNode(Vector3[] positions, bool isLineStrip, bool isLineClosed, LineCap startLineCap, LineCap endLineCap, ILineMaterial lineMaterial)
        {
            Positions = positions;
            IsLineStrip = isLineStrip;
            IsLineClosed = isLineClosed;
            StartLineCap = startLineCap;
            EndLineCap = endLineCap;
            LineMaterial = lineMaterial;
        }

        public Vector3[] Positions { get; }
        public bool IsLineStrip { get; }
        public bool IsLineClosed { get; }
        public LineCap StartLineCap { get; }
        public LineCap EndLineCap { get; }
        public ILineMaterial LineMaterial { get; }
    }

    /// <summary>Shows a DXEngine scene node in a WPF Viewport3D.</summary>
    public class SceneNodeVisual3D : Ab3d.Visuals.BaseVisual3D
    {
        public SceneNodeVisual3D(SceneNode sceneNode)
        {
            SceneNode = sceneNode;
        }

        public SceneNode SceneNode { get; set; }
    }

    /// <summary>Collects disposable objects and disposes them all at once.</summary>
    public class DisposeList : IDisposable
    {
        private readonly List<IDisposable> items = new();

        public int Count => items.Count;

        public void Add(IDisposable item)
        {
            if (item != null) items.Add(item);
        }

        public void Dispose()
        {
            items.ForEach(item => item.Dispose());
            items.Clear();
        }
    }
}

namespace Ab3d.DirectX.Materials
{
    public interface ILineMaterial
    {
        Color4 LineColor { get; }
        float LineThickness { get; }
    }

    public class LineMaterial : ILineMaterial
    {
        public LineMaterial(Color4 lineColor, float lineThickness)
        {
            LineColor = lineColor;
            LineThickness = lineThickness;
        }

        public Color4 LineColor { get; set; }
        public float LineThickness { get; set; }
    }
}

namespace Ab3d.DirectX.Extensions
{
    public static class ColorExtensions
    {
        public static Color4 ToColor4(this Color color) =>
            new Color4(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f);
    }
}

namespace Ab3d.DirectX.Models
{
    /// <summary>One text of an InstancedTextNode: its text, colour, position, size, orientation and visibility.</summary>
    public class InstancedText
    {
        internal InstancedText(string text, Color color, Point3D position, double size)
        {
            Text = text;
            Color = color;
            Position = position;
            Size = size;
        }

        public string Text { get; private set; }
        public Color Color { get; private set; }
        public Point3D Position { get; private set; }
        public double Size { get; }
        public bool IsVisible { get; private set; } = true;
        public Vector3D TextDirection { get; private set; } = new Vector3D(1, 0, 0);
        public Vector3D UpDirection { get; private set; } = new Vector3D(0, 1, 0);

        /// <summary>Bounds of the text: each character is taken as 0.6 of the size wide.</summary>
        public Rect3D TextBounds => new Rect3D(Position, new Size3D((Text?.Length ?? 0) * Size * 0.6, Size, 0));

        public System.Windows.Size GetTextSize() => new System.Windows.Size(TextBounds.SizeX, TextBounds.SizeY);

        public void Show() => IsVisible = true;
        public void Hide() => IsVisible = false;
        public void ChangeText(string text) => Text = text;
        public void ChangeColor(Color color) => Color = color;
        public void Move(Vector3D offset) => Position += offset;

        public void SetOrientation(ref Vector3D textDirection, ref Vector3D upDirection, ref Vector3D normal, System.Windows.Size textSize)
        {
            TextDirection = textDirection;
            UpDirection = upDirection;
        }
    }

    public class InstancedTextNode : SceneNode
    {
        private readonly List<InstancedText> texts = new();

        public IReadOnlyList<InstancedText> Texts => texts;

        public InstancedText AddText(string text, Color color, Point3D position, double size, bool hideBackFace = true)
        {
            var instancedText = new InstancedText(text, color, position, size);
            texts.Add(instancedText);
            return instancedText;
        }

        public void RemoveText(InstancedText instancedText) => texts.Remove(instancedText);
    }
}

namespace Ab3d.DirectX.Controls
{
    /// <summary>Plain stand-in for the DirectX view: it shows the WPF Viewport3D it holds.</summary>
    public class DXViewportView : ContentControl
    {
    }
}
