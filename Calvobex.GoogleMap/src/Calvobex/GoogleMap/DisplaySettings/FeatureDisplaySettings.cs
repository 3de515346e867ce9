using System.Drawing;

using Calvobex.GoogleMap.Features;


namespace Calvobex.GoogleMap.DisplaySettings
{
	/// <summary>
	/// Base for all feature settings. FeatureType is fixed at construction and drives Equals,
	/// GetHashCode and ToString.
	/// </summary>
	public abstract class FeatureDisplaySettings
	{
		public static readonly double OpacityMin;
		public static readonly double OpacityMax;
		public static readonly double OpacityDefault;

		public static readonly int StrokeWeightMin;
		public static readonly int StrokeWeightMax;
		public static readonly int StrokeWeightDefault;


		/// <summary>
		/// 출력 대상 객체 설정 클래스의 특징에 대한 열거형 식별자
		/// </summary>
		public EFeatureType FeatureType { get; private set; }

		/// <summary>
		/// The feature these settings were last read for (set by Feature).
		/// </summary>
		internal Feature Owner { get; set; }

		protected FeatureDisplaySettings(EFeatureType featureType)
		{
			FeatureType = featureType;
		}


		/// <summary>
		/// 다른 설정 값으로 설정
		/// </summary>
		/// <summary>
		/// Raised when CopyFrom has changed these settings.
		/// </summary>
		public event System.EventHandler SettingsChanged;

		protected void RaiseSettingsChanged()
		{
			SettingsChanged?.Invoke(this, System.EventArgs.Empty);
		}

		/// <summary>
		/// Whether obj is settings of the same feature type as these.
		/// </summary>
		protected bool FeatureLayerTypeIsEqual(object obj)
		{
			return obj is FeatureDisplaySettings other && other.FeatureType == FeatureType;
		}

		/// <summary>
		/// A copy of these settings (the layers hand out copies of their own).
		/// </summary>
		internal FeatureDisplaySettings Clone()
		{
			return (FeatureDisplaySettings)MemberwiseClone();
		}


		public virtual bool CopyFrom(FeatureDisplaySettings other)
		{
			// Only null is rejected here. Overrides call this first and then copy their own
			// fields, and false means they stop without copying.
			if(other == null)
				return false;
			return true;
		}


		public override bool Equals(object obj)
		{
			if(obj is FeatureDisplaySettings == false) return false;
			FeatureDisplaySettings displayOption = (FeatureDisplaySettings)obj;
			// At this level, two settings with the same FeatureType are equal. Other fields count
			// only where a derived class overrides Equals.
			if(displayOption.FeatureType != this.FeatureType) return false;
			return true;
		}


		/// <summary>
		/// Equals 와 GetHashCode 는 한쌍
		/// </summary>
		public override int GetHashCode()
		{
			// Built from FeatureType alone, matching what Equals compares here.
			return this.FeatureType.GetHashCode();
		}


		public override string ToString()
		{
			// The cast is chosen by FeatureType, so a subclass whose FeatureType does not fit the
			// cast class throws InvalidCastException. A cast does not change virtual dispatch, so
			// every listed class must override ToString, or this method calls itself without end.
			switch(this.FeatureType)
			{
				case EFeatureType.Point:			return "Point : " + ((PointDisplaySettings)this).ToString();
				case EFeatureType.Polyline:			return "Polyline : " + ((PolylineDisplaySettings)this).ToString();
				case EFeatureType.Polygon:			return "Polygon : " + ((PolygonDisplaySettings)this).ToString();
				case EFeatureType.PolyLineAngle:	return "PolyLineAngle : " + ((PolylineAngleDisplaySettings)this).ToString();
				case EFeatureType.Rectangle:		return "Rectangle : " + ((RectangleDisplaySettings)this).ToString();
				case EFeatureType.Circle:			return "Circle : " + ((CircleDisplaySettings)this).ToString();
				case EFeatureType.Oval:				return "Oval : " + ((OvalDisplaySettings)this).ToString();
				case EFeatureType.ArcSector:		return "ArcSector : " + ((ArcSectorDisplaySettings)this).ToString();
				case EFeatureType.TextAnnotation:	return "TextAnnotation : " + ((TextAnnotationDisplaySettings)this).ToString();
				case EFeatureType.ArrowAnnotation:	return "ArrowAnnotation : " + ((ArrowAnnotationDisplaySettings)this).ToString();
				case EFeatureType.DrawableMarker:	return "DrawableMarker : " + ((DrawableMarkerDisplaySettings)this).ToString();
				case EFeatureType.DrawPoint:		return "DrawPoint : " + ((DefaultMarkerDisplaySettings)this).ToString();
				case EFeatureType.ImageMarker:		return "ImageMarker : " + ((ImageMarkerDisplaySettings)this).ToString();
				
				case EFeatureType.None:
				default:							return "None";
			}
		}
	}
}
