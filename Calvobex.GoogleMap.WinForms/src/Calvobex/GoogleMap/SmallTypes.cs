using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Calvobex.GoogleMap.GUI.Events;

namespace Calvobex.GoogleMap.Styles
{
    /// <summary>
    /// A line style of a polyline (dashes or arrows).
    /// </summary>
    public interface IStyle
    {
    }
}

namespace Calvobex.GoogleMap.Directions.Request
{
    /// <summary>
    /// A directions origin, destination or waypoint: a position or an address.
    /// </summary>
    public interface ILocation
    {
    }

    public class AddressLocation : ILocation
    {
        public string Address { get; set; }

        public AddressLocation(string address)
        {
            Address = address;
        }
    }
}

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    /// <summary>
    /// Base of the map's layer collections.
    /// </summary>
    public abstract class BaseCollection
    {
    }
}

namespace Calvobex.GoogleMap.GUI
{
    /// <summary>
    /// A titled check box that says whether a feature shows a piece of content (its title, its
    /// description); changing it raises <see cref="ContentChanged"/>.
    /// </summary>
    public class ContentControl : UserControl
    {
        private readonly CheckBox checkBox = new CheckBox { Dock = DockStyle.Fill };

        public event EventHandler<ContentChangedEventArgs> ContentChanged;

        public ContentControl()
        {
            Controls.Add(checkBox);
            checkBox.CheckedChanged += (sender, e) => ContentChanged?.Invoke(this, new ContentChangedEventArgs(checkBox.Checked));
        }

        public string Title
        {
            get => checkBox.Text;
            set => checkBox.Text = value;
        }

        public bool HasContent => checkBox.Checked;

        public void SetContent(bool added)
        {
            checkBox.Checked = added;
        }
    }
}

namespace Calvobex.GoogleMap
{
    public partial class Map
    {
        /// <summary>
        /// The state machine of <see cref="GetMapZoomAsync"/>: reads the zoom level through
        /// <see cref="GetZoomAsync"/> and completes the builder's task with it.
        /// </summary>
        private struct IntValueLoader : IAsyncStateMachine
        {
            public int state;
            public AsyncTaskMethodBuilder<int> builder;
            public Map owner;
            private TaskAwaiter<int> awaiter;

            public void MoveNext()
            {
                int zoom;
                try
                {
                    if (state != 0)
                    {
                        awaiter = owner.GetZoomAsync().GetAwaiter();
                        if (!awaiter.IsCompleted)
                        {
                            state = 0;
                            builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                            return;
                        }
                    }
                    state = -1;
                    zoom = awaiter.GetResult();
                }
                catch (Exception exception)
                {
                    state = -2;
                    builder.SetException(exception);
                    return;
                }
                state = -2;
                builder.SetResult(zoom);
            }

            public void SetStateMachine(IAsyncStateMachine stateMachine)
            {
                builder.SetStateMachine(stateMachine);
            }
        }
    }
}

/// <summary>
/// The marker codes of a licence state.
/// </summary>
internal class MarkerCodeList : SerializableBase
{
    internal List<byte> Codes { get; } = new List<byte>();

    internal override void Serialize(BinaryWriter writer)
    {
        writer.Write(Codes.Count);
        foreach (byte code in Codes)
            writer.Write(code);
    }

    internal override void Deserialize(BinaryReader reader)
    {
        Codes.Clear();
        int count = reader.ReadInt32();
        for (int n = 0; n < count; n++)
            Codes.Add(reader.ReadByte());
    }
}

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    /// <summary>
    /// The clustering event kinds the page reports to <see cref="FeatureLayerCollection.RaiseClusteringEvent"/>.
    /// </summary>
    internal enum ClusteringEventOption
    {
        ClusteringStarted,
        ClusteringFinished,
        ClusterAdded,
        ClusterRemoved,
        ClusterMerged,
        ClusterSplit,
        ClusterHidden,
        ClusterShown,
    }
}
