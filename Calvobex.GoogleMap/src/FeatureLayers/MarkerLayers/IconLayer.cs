using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
	/// <summary>
	/// Класс, представляющий слой иконок
	/// </summary>
	public sealed class IconLayer : FeatureLayer
	{
		private bool showDescription;
		private bool inspectable;
		private bool clickable;
		private bool doubleClickable;
		private bool visible;
		private int zIndex;
		private bool draggable;

		/// <summary>
		/// Получить, показывать ли описание иконок слоя
		/// </summary>
		/// <returns>Показывать ли описание иконок слоя</returns>
		public bool GetShowDescription()
		{
			return showDescription;
		}

		/// <summary>
		/// Установить, показывать ли описание иконок слоя
		/// </summary>
		/// <param name="showDescription">Показывать ли описание иконок слоя</param>
		public async Task SetShowDescriptionAsync(bool showDescription)
		{
			ValidateState();

			// The layer value is stored before the loop, so a getter call made while the awaited
			// icon updates are still running already returns the new value.
			this.showDescription = showDescription;

			// Collection.Count is read again on every pass. If icons are added or removed while an
			// await is pending, the loop follows the current size, and an empty collection skips
			// the loop entirely.
			for (int i = 0; i < Collection.Count; i++)
			{
				// Icons are updated one at a time, each awaited before the next. If one call
				// fails, the icons after it keep their old value, but the layer value has already
				// changed.
				await Collection.SetShowDescriptionAsync(i, showDescription);
			}
		}

		/// <summary>
		/// Получить, возможен ли осмотр иконок слоя
		/// </summary>
		/// <returns>Возможен ли осмотр иконок слоя</returns>
		public bool GetInspectable()
		{
			return inspectable;
		}

		/// <summary>
		/// Установить, возможен ли осмотр иконок слоя
		/// </summary>
		/// <param name="inspectable">Возможен ли осмотр иконок слоя</param>
		public async Task SetInspectableAsync(bool inspectable)
		{
			ValidateState();

			this.inspectable = inspectable;

			for (int i = 0; i < Collection.Count; i++)
			{
				await Collection.SetInspectableAsync(i, inspectable);
			}
		}

		/// <summary>
		/// Получить, возможен ли и кликабельность иконок слоя
		/// </summary>
		/// <returns>Возможен ли и кликабельность иконок слоя</returns>
		public bool GetClickable()
		{
			return clickable;
		}

		/// <summary>
		/// Установить, возможен ли и кликабельность иконок слоя
		/// </summary>
		/// <param name="clickable">Возможен ли и кликабельность иконок слоя</param>
		public async Task SetClickableAsync(bool clickable)
		{
			ValidateState();

			this.clickable = clickable;

			for (int i = 0; i < Collection.Count; i++)
			{
				await Collection.SetClickableAsync(i, clickable);
			}
		}

		/// <summary>
		/// Получить, возможна ли реакция слоя на двойной щелчок по иконке
		/// </summary>
		/// <returns>Возможна ли реакция слоя на двойной щелчок по иконке</returns>
		public bool GetDoubleClickable()
		{
			return doubleClickable;
		}

		/// <summary>
		/// Установить, возможна ли реакция слоя на двойной щелчок по иконке
		/// </summary>
		/// <param name="doubleClickable">Возможна ли реакция слоя на двойной щелчок по иконке</param>
		public async Task SetDoubleClickableAsync(bool doubleClickable)
		{
			ValidateState();

			this.doubleClickable = doubleClickable;

			for (int i = 0; i < Collection.Count; i++)
			{
				await Collection.SetDoubleClickableAsync(i, doubleClickable);
			}
		}

		/// <summary>
		/// Получить, видно ли слой на карте
		/// </summary>
		/// <returns>Видно ли слой на карте</returns>
		public bool GetVisible()
		{
			return visible;
		}

		/// <summary>
		/// Установить, видно ли слой на карте
		/// </summary>
		/// <param name="visible">Видно ли слой на карте</param>
		public async Task SetVisibleAsync(bool visible)
		{
			ValidateState();

			this.visible = visible;

			for (int i = 0; i < Collection.Count; i++)
			{
				await Collection.SetVisibleAsync(i, visible);
			}
		}

		/// <summary>
		/// Получить z-индекс иконок слоя
		/// </summary>
		/// <returns>z-индекс иконок слоя</returns>
		public int GetZIndex()
		{
			return zIndex;
		}

		/// <summary>
		/// Установить z-индекс иконок слоя
		/// </summary>
		/// <param name="zIndex">z-индекс иконок слоя</param>
		public async Task SetZIndexAsync(int zIndex)
		{
			// Every setter calls this check before it stores anything, so when the check stops the
			// call, neither the layer value nor any icon changes.
			ValidateState();

			// A negative z-index is ignored without an error. The stored layer value stays as it
			// was and no icon is updated, so GetZIndex keeps returning the previous value.
			if (zIndex < 0)
			{
				return;
			}

			this.zIndex = zIndex;

			for (int i = 0; i < Collection.Count; i++)
			{
				await Collection.SetZIndexAsync(i, zIndex);
			}
		}

		/// <summary>
		/// Получить, можно ли двигать иконки слоя
		/// </summary>
		/// <returns>Можно ли двигать иконки слоя</returns>
		public bool GetDraggable()
		{
			return draggable;
		}

		/// <summary>
		/// Установить, можно ли двигать иконки слоя
		/// </summary>
		/// <param name="draggable">Можно ли двигать иконки слоя</param>
		public async Task SetDraggableAsync(bool draggable)
		{
			ValidateState();

			this.draggable = draggable;

			for (int i = 0; i < Collection.Count; i++)
			{
				await Collection.SetDraggableAsync(i, draggable);
			}
		}

		/// <summary>
		/// Получить коллекцию иконок
		/// </summary>
		public IconCollection Collection { get; private set; }

		/// <summary>
		/// Получить детали отображения иконок в обычном режиме
		/// </summary>
		/// <returns>Детали отображения иконок в обычном режиме</returns>
		public IconDisplaySettings GetDisplaySettings()
		{
			// The cast returns null if the base stores settings of another type. The constructor
			// always passes IconDisplaySettings, so that happens only if they are later replaced
			// with a different type.
			return base.GetDisplaySettings(EFeatureDisplayMode.Normal) as IconDisplaySettings;
		}

		/// <summary>
		/// Установить детали отображения в обычном режиме для всех иконок слоя
		/// </summary>
		/// <param name="displaySettings">Детали отображения иконок в обычном режиме</param>
		public async Task SetDisplaySettingsAsync(IconDisplaySettings displaySettings)
		{
			ValidateState();

			// The layer settings are stored first. Each icon is then given null, which appears to
			// make it fall back to this layer-level style rather than keep its own copy, so a
			// later change here reaches every icon.
			SetDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);

			for (int i = 0; i < Collection.Count; i++)
			{
				await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Normal, null);
			}
		}

		/// <summary>
		/// Получить детали отображения иконок в режиме подсветки
		/// </summary>
		/// <returns>Детали отображения иконок в режиме подсветки</returns>
		public IconDisplaySettings GetHighlightDisplaySettings()
		{
			return GetDisplaySettings(EFeatureDisplayMode.Highlight) as IconDisplaySettings;
		}

		/// <summary>
		/// Установить детали отображения в режиме подсветки для всех иконок слоя
		/// </summary>
		/// <param name="displaySettings">Детали отображения иконок в режиме подсветки</param>
		public async Task SetHighlightDisplaySettingsAsync(IconDisplaySettings displaySettings)
		{
			ValidateState();

			SetDisplaySettings(EFeatureDisplayMode.Highlight, displaySettings);

			for (int i = 0; i < Collection.Count; i++)
			{
				// Null is passed for the same reason as in the normal mode: each icon takes its
				// highlight style from the layer settings just stored above.
				await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Highlight, null);
			}
		}

		internal IconLayer(System.Func<Task> checkReadiness, DataClient client, string name, object tag = null)
			: base(checkReadiness, client, EFeatureLayerType.IconLayer, name, new IconDisplaySettings(), new IconDisplaySettings(), tag)
		{
			// These are the defaults of a new layer: everything is shown and interactive except
			// dragging, and the z-index starts at 0.
			showDescription = true;
			inspectable = true;
			clickable = true;
			doubleClickable = true;
			visible = true;
			zIndex = 0;
			draggable = false;
			// The collection is created last and receives this layer, so the setters can always
			// loop over it.
			Collection = new IconCollection(this);
		}
	}
}
