/*
 * Holds settings for a KML layer. New instances are clickable, keep screen overlays, don't
 * preserve the viewport and use z-index 0. The copy constructor hands copying to
 * KmlLayerExtensions2.CopyOptionsFrom.
 */
namespace Calvobex.GoogleMap.Kml.Data
{
	public class KmlLayerOptions
	{
		public bool Clickable { get; set; }

		public bool PreserveViewport { get; set; }

		public bool ScreenOverlays { get; set; }

		public int ZIndex { get; set; }

		public KmlLayerOptions()
		{
			Clickable = true;
			PreserveViewport = false;
			ScreenOverlays = true;
			ZIndex = 0;
		}

		public KmlLayerOptions(KmlLayerOptions other)
		{
			// A null source gets the same defaults as the parameterless constructor.
			if (other == null)
			{
				Clickable = true;
				PreserveViewport = false;
				ScreenOverlays = true;
				ZIndex = 0;
			}
			else
			{
				KmlLayerExtensions2.CopyOptionsFrom(this, other);
			}
		}
	}
}
