using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features.Collections;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;

namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    /// <summary>
    /// <para>Reprezentuje warstvę do wyświetlania markerów w postaci pinezek z podpisami.</para>
    /// </summary>
    public sealed class FoamPinLayer : FeatureLayer
    {
        /// <summary>
        /// <para>Ustawienia wyświetlania wszystkich pinezek.</para>
        /// </summary>
        public bool ShowDescription
        {
            // The getter returns the last value assigned, which is not read back from the pins.
            get => _ShowDescription;
            set
            {
                _ShowDescription = value;
                // The loop only reaches pins that are in the collection at this moment. Looping by
                // index with Count means an empty collection only updates the field.
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetShowDescription(i, value);
                }
            }
        }
        /// <summary>
        /// By default descriptions are shown, and pins are visible, clickable, double-clickable and
        /// inspectable. Dragging is the only setting that starts off.
        /// </summary>
        private bool _ShowDescription = true;


        /// <summary>
        /// <para>Ustawienia reagowania na interakje użytkownika wszystkich markerów należących do tej warstwy.</para>
        /// </summary>
        public bool Inspectable
        {
            get => _Inspectable;
            set
            {
                _Inspectable = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetInspectable(i, value);
                }
            }
        }

        private bool _Inspectable = true;


        /// <summary>
        /// <para>Okresla czy markery należące do tej warstwy będą reagować na intrakcje użytkownika.</para>
        /// </summary>
        public bool Clickable
        {
            get => _Clickable;
            set
            {
                _Clickable = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetClickable(i, value);
                }
            }
        }

        private bool _Clickable = true;



        /// <summary>
        /// <para>Okresla czy markery należące do tej warstwy będą uwzględnione w wydarzeniach podwójnego kliknięcia.</para>
        /// </summary>
        public bool DoubleClickable
        {
            get => _DoubleClickable;
            set
            {
                _DoubleClickable = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetDoubleClickable(i, value);
                }
            }
        }

        private bool _DoubleClickable = true;


        /// <summary>
        /// <para>Określa czy markery należące do tej warstwy będa widoczne</para>
        /// </summary>
        public override bool Visible
        {
            get => _Visible;
            set
            {
                // Hiding the layer hides each pin one by one, and the pins stay in the collection.
                _Visible = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetVisible(i, value);
                }
            }
        }

        private bool _Visible = true;


        /// <summary>
        /// <para>Powoduje, że pokazywane znaczniki są układane warstwowo z wykorzystaniem wypełnionej wartości w jej właściwości zIndex.Określa kolejność w jakiej markery sa układane. <br/>
        /// Markery z wyższym zIndex są rysowane przed markerami o niższym zIndex. <br/>
        /// Ndomyślnie używane są wrtości od 1 (zalecane).<br/>
        /// Markery bez zIndex sa zawsze garstwowane poniżej markerów z ustawionym zIndex</para>
        /// </summary>
        public int ZIndex
        {
            get { return _ZIndex; }
            set
            {
                if (value < 0)
                {
                    return;
                }
                _ZIndex = value;
                // Every pin receives the same value, so pins in this layer are not stacked
                // relative to each other.
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetZIndex(i, value);
                }
            }
        }

        /// <summary>
        /// The stacking value starts at 0 until a value is assigned.
        /// </summary>
        private int _ZIndex = 0;

        /// <summary>
        /// <para>Określa czy markery należące do tej warstwy mogą przesuwane przez użytkownika</para>
        /// </summary>
        public bool Draggable
        {
            get => _Draggable;
            set
            {
                _Draggable = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetDraggable(i, value);
                }
            }
        }

        /// <summary>
        /// Dragging starts disabled, so users cannot move pins until this is set to true.
        /// </summary>
        private bool _Draggable = false;


        /// <summary>
        /// <para>Ustawia wyświelatowye opcje wyświetlania dla markerów tworzących tę warstwę ( może zostać zainicjowana wartość null - wtedy marker będzie wyświetlony w aktualnie ustawionym trybie wyświetlania).</para>
        /// </summary>
        public FoamPinDisplaySettings DisplaySettings
        {
            get { return GetDisplaySettings(DisplayModeOption.Normal) as FoamPinDisplaySettings; }
            set
            {
                // A null value is ignored and the current layer settings stay unchanged, so
                // setting null cannot clear the layer's look.
                if (value == null)
                {
                    return;
                }
                // The layer stores the new normal look before touching the pins, so the value is
                // already in place when each pin's setting is written.
                UpdateDisplaySettings(DisplayModeOption.Normal, value);
                for (int i = 0; i < Collection.Count; i++)
                {
                    // Each existing pin is given null rather than the layer's object. The layer is
                    // the only place the new settings are stored.
                    Collection.SetDisplaySettings(i, DisplayModeOption.Normal, null);
                }
            }
        }


        /// <summary>
        /// <para>Ustawie wyświetlania, dla markera o ile jest podświetlony (aktywny). (może zostać zainicjowana wartość null - wtedy marker będzie wyświetlony w aktualnie ustawionym trybie wyświetlania).</para>
        /// </summary>
        public FoamPinDisplaySettings HighlightDisplaySettings
        {
            // The cast gives null if the stored highlighted settings are not a
            // FoamPinDisplaySettings.
            get => GetDisplaySettings(DisplayModeOption.Highlight) as FoamPinDisplaySettings;
            set
            {
                if (value == null)
                {
                    return;
                }
                // This works like the normal look: the highlighted look is stored on the layer
                // first, then each pin's own highlighted setting is given null.
                UpdateDisplaySettings(DisplayModeOption.Highlight, value);
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetDisplaySettings(i, DisplayModeOption.Highlight, null);
                }
            }
        }


        /// <summary>
        /// <para>Kolekcja pinezek należących do tej warstwy.</para>
        /// </summary>
        public FoamPinCollection Collection { get; private set; }




        internal FoamPinLayer(MapRenderer mapControl, string layerId, object tag = null) : base(mapControl, FeatureLayerTypeOption.FoamPinLayer, layerId, tag)
        {
            // The collection is created first because every layer-wide setter loops over it, so it
            // must exist before any setter runs.
            Collection = new FoamPinCollection(this);

            // The highlighted look starts with a light blue fill, while the normal look below uses
            // default settings, so highlighted pins stand out from the start.
            SetDisplaySettings(DisplayModeOption.Highlight, new FoamPinDisplaySettings() { FillColor = CalvobexColor.LightBlue });
            SetDisplaySettings(DisplayModeOption.Normal, new FoamPinDisplaySettings());
        }
    }
}
