using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.GeoData;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json.Linq;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// Called with the map's centre, zoom and bounds once the page's scripts have started the map.
    /// </summary>
    internal delegate void InitializeJavaScriptFinishedNotifier(MapInitializedEventArgs e);

    /// <summary>
    /// The start-up and event handlers the constructor wires, and the interop host that takes the
    /// page's messages. Written from their names and callers: the page itself is encoded and is
    /// not read here.
    /// </summary>
    public partial class Map : UserControl
    {
        private readonly InitializeJavaScriptFinishedNotifier m_initializeJavaScriptFinished;

        /// <summary>
        /// Takes the messages of one map's page (CoreWebView2.WebMessageReceived) and raises each
        /// on GlobalMapEvent, with its map as sender. A message is a JSON object whose "event"
        /// names the Map event it raises; its other members are that event's values, named as the
        /// parameters of the event arguments' constructor.
        /// </summary>
        internal sealed class InteropHost
        {
            private readonly Map m_map;

            internal InteropHost(Map map)
            {
                m_map = map;
            }

            internal void OnWebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
            {
                Receive(e.WebMessageAsJson);
            }

            internal void Receive(string message)
            {
                GlobalMapEvent?.Invoke(m_map, new PageMessageEventArgs(JObject.Parse(message)));
            }
        }

        /// <summary>
        /// One message of the page, as the interop host hands it on.
        /// </summary>
        internal sealed class PageMessageEventArgs : EventArgs
        {
            private readonly JObject m_message;

            internal PageMessageEventArgs(JObject message)
            {
                m_message = message;
            }

            internal string Name => (string)m_message["event"];

            /// <summary>
            /// The event's arguments, built by their constructor from the message's values.
            /// </summary>
            internal object ReadArguments(Type type)
            {
                ConstructorInfo constructor = type.GetConstructors()[0];
                return constructor.Invoke(constructor.GetParameters()
                    .Select(parameter => Read(m_message.GetValue(parameter.Name, StringComparison.OrdinalIgnoreCase), parameter.ParameterType))
                    .ToArray());
            }

            private static object Read(JToken value, Type type)
            {
                if (value == null || value.Type == JTokenType.Null)
                {
                    return type.IsValueType ? Activator.CreateInstance(type) : null;
                }
                if (type == typeof(LatLng))
                {
                    return new LatLng((double)value["lat"], (double)value["lng"]);
                }
                if (type == typeof(LatLngBounds))
                {
                    return new LatLngBounds((double)value["south"], (double)value["west"], (double)value["north"], (double)value["east"]);
                }
                if (type == typeof(CalvobexPoint))
                {
                    return new CalvobexPoint((double)value["x"], (double)value["y"]);
                }
                return value.ToObject(type);
            }
        }

        /// <summary>
        /// Hands a message of this map's page to the Map event it names; the start-up message goes
        /// to the JavaScript-finished notifier.
        /// </summary>
        private void OnGlobalMapEvent(object sender, EventArgs e)
        {
            // GlobalMapEvent is static: each map takes only the messages of its own page.
            if (sender != this || !(e is PageMessageEventArgs message))
            {
                return;
            }
            if (message.Name == nameof(MapInitialized))
            {
                m_initializeJavaScriptFinished((MapInitializedEventArgs)message.ReadArguments(typeof(MapInitializedEventArgs)));
            }
            else if (typeof(Map).GetEvent(message.Name) is EventInfo declared
                && typeof(Map).GetField(declared.Name, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(this) is Delegate handler)
            {
                handler.DynamicInvoke(this, message.ReadArguments(declared.EventHandlerType.GetGenericArguments()[0]));
            }
        }

        /// <summary>
        /// The page's scripts have started the map.
        /// </summary>
        private void OnInitializeJavaScriptFinished(MapInitializedEventArgs e)
        {
            OnInitializationFinished(this, e);
        }

        /// <summary>
        /// Marks the map initialized and raises MapInitialized, on the window's thread. Also wired
        /// to the hidden runtime's static InitializationFinished (never raised here), so only this
        /// map's own finish is taken.
        /// </summary>
        private void OnInitializationFinished(object sender, EventArgs e)
        {
            if (sender != this)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnInitializationFinished), sender, e);
                return;
            }
            IsMapInitialized = true;
            MapInitialized?.Invoke(this, e as MapInitializedEventArgs);
        }
    }
}
