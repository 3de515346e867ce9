/*
 * Holds a rectangle overlay's stroke and fill look, with opacities and stroke weight kept inside
 * bounds from Numbers. Setters replace out-of-range input with a fixed value instead of throwing.
 * CopyFrom, Equals and GetHashCode all cover the same five values.
 */
namespace Calvobex.GoogleMap.DisplaySettings
{
	public class RectangleDisplaySettings : DisplaySettings
	{
		private double strokeOpacity;
		private int strokeWeight;
		private double fillOpacity;
		private CalvobexColor strokeColor;
		private CalvobexColor fillColor;
		public CalvobexColor StrokeColor
		{
			get => strokeColor;
			set => strokeColor = value;
		}
		public double StrokeOpacity
		{
			get => strokeOpacity;

			set
			{
				// A value outside the Numbers.iqr(4) to Numbers.iqr(2) range is replaced by the
				// upper bound, not rejected; both bounds count as valid.
				if (value < Numbers.iqr(4) || value > Numbers.iqr(2))
				{
					strokeOpacity = Numbers.iqr(2);
				}
				else
				{
					strokeOpacity = value;
				}
			}
		}
		public int StrokeWeight
		{
			get => strokeWeight;

			set
			{
				// An out-of-range weight falls back to Numbers.hyp(4), the same value the
				// constructor sets.
				if (value < Numbers.hyp(0) || value > Numbers.hyp(11))
				{
					strokeWeight = Numbers.hyp(4);
				}
				else
				{
					strokeWeight = value;
				}
			}
		}

		public CalvobexColor FillColor
		{
			get => fillColor;
			set => fillColor = value;
		}
		public double FillOpacity
		{
			get => fillOpacity;

			set
			{
				// This uses the same range as StrokeOpacity, but an out-of-range value falls back
				// to the constructor default Numbers.iqr(8), not the upper bound.
				if (value < Numbers.iqr(4) || value > Numbers.iqr(2))
				{
					fillOpacity = Numbers.iqr(8);
				}
				else
				{
					fillOpacity = value;
				}
			}
		}

		public RectangleDisplaySettings() : base((Features.FeatureTypeOption)Numbers.hyp(4))
		{
			StrokeColor = CalvobexColor.LightCyan;
			// These fields are assigned directly, so these defaults skip the setters' range
			// checks.
			strokeWeight = Numbers.hyp(4);
			fillOpacity = Numbers.iqr(8);
			strokeOpacity = Numbers.iqr(2);
			FillColor = CalvobexColor.LightCyan;
		}

		public override bool CopyFrom(DisplaySettings displaySettings)
		{
			RectangleDisplaySettings other = displaySettings as RectangleDisplaySettings;
			if (other == null)
			{
				return false;
			}

			// A failing base copy returns false before any rectangle value is touched.
			if (!base.CopyFrom(displaySettings))
			{
				return false;
			}

			// Copying through the setters applies their range checks again.
			StrokeColor = other.StrokeColor;
			StrokeOpacity = other.StrokeOpacity;
			StrokeWeight = other.StrokeWeight;
			FillColor = other.FillColor;
			FillOpacity = other.FillOpacity;
			return true;
		}
		public override bool Equals(object obj)
		{
			RectangleDisplaySettings other = obj as RectangleDisplaySettings;
			if (other == null)
			{
				return false;
			}

			// Opacities use exact double equality, and the colors use their own Equals.
			return FeatureType == other.FeatureType
				&& StrokeColor.Equals(other.StrokeColor)
				&& StrokeOpacity == other.StrokeOpacity
				&& StrokeWeight == other.StrokeWeight
				&& FillColor.Equals(other.FillColor)
				&& FillOpacity == other.FillOpacity;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode()
				^ StrokeColor.GetHashCode()
				^ StrokeOpacity.GetHashCode()
				^ StrokeWeight.GetHashCode()
				^ FillColor.GetHashCode()
				^ FillOpacity.GetHashCode();
		}
	}
}
