/*
 * Settings for a ball-pin drawable marker whose colour defaults to yellow. A static table holds
 * one point per marker size.
 */
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.CalvobexData;


namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
    public class BallPinDisplaySettings : DrawableMarkerDisplaySettings
	{
	    private static readonly CalvobexPoint[] _points = 
	    {
		    new CalvobexPoint(16.5, 3.5),
		    new CalvobexPoint(16.5, 24.5),
		    new CalvobexPoint(16.5, 32.5)
	    };

	    static BallPinDisplaySettings()
	    {
		    
	    }


		#region 【 private method 】

		internal static CalvobexPoint GetPoint(EMarkerSize markerSize)
		{

		    // The enum value is used directly as the array index, so only 0 to 2 are valid, and
		    // any other value throws IndexOutOfRangeException.
		    return _points[(int)markerSize];
		}


	    #endregion

	    #region 【 create constructor 】

	    public BallPinDisplaySettings()
		    : base(EFeatureType.DrawableMarker, CalvobexColor.Yellow)
	    {
	    }

	    #endregion

	    #region 【 public method 】

	    /// <summary>
	    /// Returns false for null or for any other settings class, and otherwise returns the base
	    /// class's result.
	    /// </summary>
	    public override bool CopyFrom(FeatureDisplaySettings obj)
		{
			// 값이 없다는 것은 같은 클래스가 아님
			if(!(obj is BallPinDisplaySettings displayOption))	
				return false;

		    // 공통 부분
		    if(!base.CopyFrom(displayOption))
			    return false;
		    return true;
	    }

		#endregion
	}
}
