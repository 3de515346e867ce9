/*
 * Reads map state from the hosted web page and snapshots the rendered view as a bitmap. Every
 * public method first calls EnsureMapReady, then either captures the WebView2 preview or asks
 * m_scriptInvoker to run a script method named in Constants and convert its result to a .NET type.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Calvobex.GoogleMap
{
	public partial class Map : UserControl
	{
		#region Создание растрового изображения

		/// <summary>
		/// Создание растрового изображения.
		/// </summary>
		public async Task<Bitmap> CapturePreview()
		{
			EnsureMapReady();

			try
			{
				using (var memory = new MemoryStream())
				{
					await m_webView.CoreWebView2.CapturePreviewAsync(CoreWebView2CapturePreviewImageFormat.Png, memory);
					// Writing leaves the stream positioned at its end, so it is rewound before
					// Bitmap decodes it.
					memory.Position = 0;
					using (var image = new Bitmap(memory))
					{
						// A Bitmap built on a stream needs that stream open for its whole life, so
						// copying it into a new Bitmap lets both the stream and the first image be
						// disposed while the copy stays usable.
						var screenshot = new Bitmap(image);
						return screenshot;
					}
				}
			}
			catch (Exception)
			{
				// Any failure in capture or decoding returns null rather than an exception, so
				// callers must check the result.
				return null;
			}
		}

		#endregion Создание растрового изображения

		#region Получение значения свойства Zoom

		/// <summary>
		/// Получение значения свойства Zoom.
		/// </summary>
		/// <returns>
		/// Актуальное значение свойства Zoom.
		/// </returns>
		public async Task<double?> GetZoom()
		{
			EnsureMapReady();
			return await m_scriptInvoker.GetNullableDoubleAsync(Constants.METHOD_GET_ZOOM);
		}

		#endregion Получение значения свойства Zoom

		#region Получение значения параметра "WithinAndOutside"

		/// <summary>
		/// Получение значения параметра "WithinAndOutside".
		/// </summary>
		public async Task<bool> GetWithinAndOutside()
		{
			EnsureMapReady();
			return await m_scriptInvoker.GetBoolAsync(Constants.METHOD_GET_WITHIN_AND_OUTSIDE);
		}

		#endregion Получение значения параметра "WithinAndOutside"

		#region Получение кодированного типа карты

		/// <summary>
		/// Получение кодированного типа карты.
		/// </summary>
		public async Task<EMapTypeId> GetMapTypeId()
		{
			EnsureMapReady();
			var encodedId = await m_scriptInvoker.FeatureLayerAsync(Constants.METHOD_GET_MAP_TYPE_ID);
			// Double quotes are stripped so that a quoted result, such as a JSON string, reaches
			// ToMapTypeId as bare text.
			var mapTypeId = encodedId.Replace("\"", string.Empty).ToMapTypeId();
			return mapTypeId;
		}

		#endregion Получение кодированного типа карты

		#region Получение номера текущей выбранной вершины

		/// <summary>
		/// Получение номера текущей выбранной вершины.
		/// </summary>
		public async Task<int> GetSelectedVertexIndex()
		{
			EnsureMapReady();
			var result = await m_scriptInvoker.GetIntAsync(Constants.METHOD_GET_SELECTED_VERTEX_INDEX);
			return result;
		}

		#endregion Получение номера текущей выбранной вершины

		#region Получение признака автоматического панорамирования

		/// <summary>
		/// Получение признака автоматического панорамирования.
		/// </summary>
		public async Task<bool> GetAutoPan()
		{
			EnsureMapReady();
			return await m_scriptInvoker.GetBoolAsync(Constants.METHOD_GET_AUTO_PAN);
		}

		#endregion Получение признака автоматического панорамирования
	}
}
