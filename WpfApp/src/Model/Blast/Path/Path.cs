/*
 * Holds an ordered list of Connections that form one path, plus a group name and a colour. Setting
 * Color pushes it to every connection's line visual, and setting Group updates the name label once
 * that label exists. CreateGroup needs at least one connection. It places the group-name label
 * near the first start borehole and adds numbered instanced-text labels: 1 to n at each
 * connection's start and n+1 at the last connection's end. ClearLabelPath removes those number
 * labels, DeleteLabel removes the group label, and SetVisibilityPath shows or hides the lines and
 * the numbers together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Ab3d.DirectX.Models;
using Ab3d.Visuals;
using WpfApp.Model.Blast.Borehole;
using WpfApp.Model.Blast.Configuration;
using WpfApp.Util;

namespace WpfApp.Model.Blast.Path;

public class Path
{
    public virtual List<Connection> Connections { get; set; } = new();
    public List<InstancedText> TimingInstancesPathLabels { get; set; } = new();
    /// <summary>
    /// Extra gap, beyond the blast's default diameter, between a borehole and its label in Y.
    /// </summary>
    private readonly double positionTextAdjust = 0.5;
    /// <summary>
    /// Fixed Z of the group-name label, independent of the borehole's Z.
    /// </summary>
    private readonly double positionZ = 40;
    /// <summary>
    /// Multiplied by the view model's FontSize to size the number labels.
    /// </summary>
    private readonly double adjustSize = 100;
    /// <summary>
    /// Set by CreateGroup; until then DeleteLabel does nothing.
    /// </summary>
    private Blast blast;
    private string group = string.Empty;

    public string Group
    {
        get => group;
        set
        {
            group = value;
            if (GroupTextBlockVisual3D != null) GroupTextBlockVisual3D.Text = group;
        }
    }

    public TextBlockVisual3D GroupTextBlockVisual3D { get; set; }
    private Color color;

    public Color Color
    {
        get => color;
        set
        {
            color = value;
            SetColorsConnections();
        }
    }

    /// <summary>
    /// The cast relies on Line.UpdateMyShape creating LineVisual3D instances; lines not yet built
    /// are skipped.
    /// </summary>
    public void SetColorsConnections()
    {
        Connections.ForEach(con =>
        {
            if (con.Line != null && con.Line.Ab3dVisual != null)
                ((LineVisual3D)con.Line.Ab3dVisual).LineColor = Color;
        });
    }


    /// <summary>
    /// First() throws InvalidOperationException when Connections is empty.
    /// </summary>
    public void CreateGroup(Blast blast)
    {
        this.blast = blast;
        var connection = Connections.First();

        // Group label sits above the first start point by diameter + 0.5 in Y, at Z 40.
        var position = new Point3D(connection.BoreholeFrom.Item2.X,
            connection.BoreholeFrom.Item2.Y + blast.Configuration.DefaultDiameter +
            positionTextAdjust, positionZ);


        // The label is created and added to the viewport only once; later calls just move it, so
        // its Background keeps the colour it had at creation.
        if (GroupTextBlockVisual3D == null)
        {
            GroupTextBlockVisual3D = new TextBlockVisual3D
            {
                Position = position.ToAb4dBase(),
                Text = Group,
                FontSize = 3,
                Size = new Size(2, 2),
                TextPadding = new Thickness(1),
                Background = new SolidColorBrush(Color),
                Foreground = Brushes.White,
                IsVisible = true,
                IsTwoSidedText = true
            };
            blast.GetXaml.Invoke().MainViewport.Children.Add(GroupTextBlockVisual3D);
            GroupTextBlockVisual3D.AlignWithCamera(blast.GetXaml.Invoke().Camera1);
        }
        else
        {
            GroupTextBlockVisual3D.Position = position.ToAb4dBase();
        }

        var textInstancedNode = blast?.GetXaml.Invoke().InstancedTextNode;
        if (textInstancedNode != null)
        {
            // With FontSize 0.2, labels are 100 * 0.2 = 20 units.
            var size = adjustSize * blast.GetXaml.Invoke().BoreholeControlView.ViewModel.FontSize;
            InstancedText text;
            // The camera plane is read once, and every label below is turned to face it.
            blast.GetXaml.Invoke().Camera1.GetCameraPlaneOrientation(out var planeNormalVector3D,
                out var widthVector3D, out var heightVector3D);
            // Labels go below each start point by diameter + 0.5 in Y and 40 above its Z. With 3
            // connections the starts get "1", "2" and "3", and the last end gets "4".
            Connections.ForEach(connection =>
            {
                var position = new Point3D(connection.BoreholeFrom.Item2.X,
                    connection.BoreholeFrom.Item2.Y - (blast.Configuration.DefaultDiameter + positionTextAdjust),
                    connection.BoreholeFrom.Item2.Z + 40);
                text = textInstancedNode.AddText(
                    (Connections.IndexOf(connection) + 1).ToString(),
                    Colors.Black,
                    position.ToAb4dBase(),
                    size,
                    false);
                // Labels are only appended, so calling CreateGroup again without ClearLabelPath
                // leaves duplicates.
                TimingInstancesPathLabels.Add(text);
                text.SetOrientation(ref widthVector3D, ref heightVector3D, ref planeNormalVector3D,
                    text.GetTextSize());
            });

            var posText = new Point3D(Connections.Last().BoreholeTo.Item2.X,
                Connections.Last().BoreholeTo.Item2.Y - (blast.Configuration.DefaultDiameter + positionTextAdjust),
                Connections.Last().BoreholeTo.Item2.Z + 40);
            text = textInstancedNode?.AddText(
                (Connections.IndexOf(Connections.Last()) + 2).ToString(),
                Colors.Black,
                posText.ToAb4dBase(),
                size,
                false);
            TimingInstancesPathLabels.Add(text);
            text.SetOrientation(ref widthVector3D, ref heightVector3D, ref planeNormalVector3D,
                text.GetTextSize());
        }
    }

    public void ClearLabelPath(Blast blast)
    {
        // Nothing is removed when the list is empty; otherwise the blast must provide an instanced
        // text node.
        if (TimingInstancesPathLabels.Count > 0)
        {
            var textInstancedNode = blast?.GetXaml.Invoke().InstancedTextNode;
            TimingInstancesPathLabels.ForEach(textInstancedNode.RemoveText);
            TimingInstancesPathLabels.Clear();
        }
    }

    public void DeleteLabel()
    {
        blast?.GetXaml.Invoke().MainViewport.Children.Remove(GroupTextBlockVisual3D);
    }

    /// <summary>
    /// Only lines and number labels are toggled; the group-name label is left as it is.
    /// </summary>
    public void SetVisibilityPath(bool visibility)
    {
        Connections.ForEach(c =>
        {
            if (c.Line != null) c.Line.IsVisible = visibility;
        });

        if (visibility)
        {
            TimingInstancesPathLabels.ForEach(text => { text.Show(); });
        }
        else
        {
            TimingInstancesPathLabels.ForEach(text => { text.Hide(); });
        }

    }
}
