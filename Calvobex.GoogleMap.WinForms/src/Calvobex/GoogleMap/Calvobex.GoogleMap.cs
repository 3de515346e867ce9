/*
 * Unpacks a dynamically typed object into strongly typed values and forwards them to the map's
 * feature layer collection as a feature mouse event. Each method reads named members of its
 * argument through runtime-bound call sites, converts each result with an explicit conversion, and
 * then raises one event with all values in a fixed order. The call sites live in static fields of
 * two separate caches, one per method. Each site is created the first time it is found null and is
 * reused on later calls, so later calls reuse the binding rules the site has already learned. A
 * missing member, a null argument, or a value that cannot be converted throws a
 * RuntimeBinderException before the event is raised.
 */
using Calvobex.GoogleMap.FeatureLayers.Collections;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Runtime.CompilerServices;

namespace Calvobex.GoogleMap
{
	public partial class WebpageCallback
	{
		/// <summary>
		/// Reads MarkName, MarkType, StartTime, EndTime, Longitude and Latitude from a, in that
		/// order, and hands them to the feature mouse context event.
		/// </summary>
		private void PublishViewport(object a)
		{
			// The collection is fetched before any member of a is read, so a null map throws a
			// NullReferenceException before any call site is created.
			FeatureLayerCollection b = map.FeatureLayerCollection;
			// Sites are created lazily: each static field starts null, is filled on the first
			// call, and from then on the same site and its cached rules serve every later call of
			// this method.
			if (WebpageCallback.PublishBindingCache.StringSite2 == null)
			{
				Type typeFromHandle = typeof(WebpageCallback);
				// Passing WebpageCallback as the context type makes the binder judge conversions
				// and accessibility as code inside this class would. ConvertExplicit allows casts,
				// such as a boxed double to int, that an implicit conversion would reject.
				WebpageCallback.PublishBindingCache.StringSite2 = CallSite<Func<CallSite, object, string>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(string), typeFromHandle));
			}
			// The site's Target delegate is read into a local and later invoked with the site
			// itself as its first argument. A CallSite delegate must be called this way, because
			// the site argument lets the delegate consult and update that site's rule cache.
			Func<CallSite, object, string> target = WebpageCallback.PublishBindingCache.StringSite2.Target;
			CallSite<Func<CallSite, object, string>> nameSite = WebpageCallback.PublishBindingCache.StringSite2;
			if (WebpageCallback.PublishBindingCache.ObjectSite1 == null)
			{
				// A member get with a single argument info for the receiver. The None flags and
				// null name mean the receiver is bound by its runtime type, so a can be any object
				// with a readable MarkName member, and an object without one throws a
				// RuntimeBinderException.
				WebpageCallback.PublishBindingCache.ObjectSite1 = CallSite<Func<CallSite, object, dynamic>>.Create(Binder.GetMember(CSharpBinderFlags.None, "MarkName", typeof(WebpageCallback), new CSharpArgumentInfo[]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			// The member get runs first and its dynamic result is then fed to the string
			// conversion. A null MarkName passes through as null, while a number throws because
			// there is no explicit conversion from a numeric type to string.
			string markName = target(nameSite, WebpageCallback.PublishBindingCache.ObjectSite1.Target(WebpageCallback.PublishBindingCache.ObjectSite1, a));
			if (WebpageCallback.PublishBindingCache.IntSite4 == null)
			{
				Type typeFromHandle2 = typeof(WebpageCallback);
				WebpageCallback.PublishBindingCache.IntSite4 = CallSite<Func<CallSite, object, int>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(int), typeFromHandle2));
			}
			Func<CallSite, object, int> typeConvert = WebpageCallback.PublishBindingCache.IntSite4.Target;
			CallSite<Func<CallSite, object, int>> typeSite = WebpageCallback.PublishBindingCache.IntSite4;
			if (WebpageCallback.PublishBindingCache.ObjectSite3 == null)
			{
				WebpageCallback.PublishBindingCache.ObjectSite3 = CallSite<Func<CallSite, object, dynamic>>.Create(Binder.GetMember(CSharpBinderFlags.None, "MarkType", typeof(WebpageCallback), new CSharpArgumentInfo[]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			// Worked example: a MarkType held at runtime as the double 2.9 becomes 2, since the
			// explicit numeric cast truncates toward zero. A null or a string here throws instead,
			// because int cannot hold null and has no conversion from string.
			int markType = typeConvert(typeSite, WebpageCallback.PublishBindingCache.ObjectSite3.Target(WebpageCallback.PublishBindingCache.ObjectSite3, a));
			if (WebpageCallback.PublishBindingCache.DoubleSite6 == null)
			{
				Type typeFromHandle3 = typeof(WebpageCallback);
				WebpageCallback.PublishBindingCache.DoubleSite6 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(double), typeFromHandle3));
			}
			Func<CallSite, object, double> startConvert = WebpageCallback.PublishBindingCache.DoubleSite6.Target;
			CallSite<Func<CallSite, object, double>> startSite = WebpageCallback.PublishBindingCache.DoubleSite6;
			if (WebpageCallback.PublishBindingCache.ObjectSite5 == null)
			{
				WebpageCallback.PublishBindingCache.ObjectSite5 = CallSite<Func<CallSite, object, dynamic>>.Create(Binder.GetMember(CSharpBinderFlags.None, "StartTime", typeof(WebpageCallback), new CSharpArgumentInfo[]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			// An integer value such as 1500 converts to 1500.0, since int to double is a valid
			// numeric conversion; a null StartTime throws because double is a non-nullable value
			// type.
			double startTime = startConvert(startSite, WebpageCallback.PublishBindingCache.ObjectSite5.Target(WebpageCallback.PublishBindingCache.ObjectSite5, a));
			if (WebpageCallback.PublishBindingCache.DoubleSite8 == null)
			{
				Type typeFromHandle4 = typeof(WebpageCallback);
				WebpageCallback.PublishBindingCache.DoubleSite8 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(double), typeFromHandle4));
			}
			Func<CallSite, object, double> endConvert = WebpageCallback.PublishBindingCache.DoubleSite8.Target;
			CallSite<Func<CallSite, object, double>> endSite = WebpageCallback.PublishBindingCache.DoubleSite8;
			if (WebpageCallback.PublishBindingCache.ObjectSite7 == null)
			{
				WebpageCallback.PublishBindingCache.ObjectSite7 = CallSite<Func<CallSite, object, dynamic>>.Create(Binder.GetMember(CSharpBinderFlags.None, "EndTime", typeof(WebpageCallback), new CSharpArgumentInfo[]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			// StartTime and EndTime are converted independently and never compared, so an end
			// before the start is forwarded unchanged.
			double endTime = endConvert(endSite, WebpageCallback.PublishBindingCache.ObjectSite7.Target(WebpageCallback.PublishBindingCache.ObjectSite7, a));
			if (WebpageCallback.PublishBindingCache.DoubleSite10 == null)
			{
				Type typeFromHandle5 = typeof(WebpageCallback);
				WebpageCallback.PublishBindingCache.DoubleSite10 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(double), typeFromHandle5));
			}
			Func<CallSite, object, double> longitudeConvert = WebpageCallback.PublishBindingCache.DoubleSite10.Target;
			CallSite<Func<CallSite, object, double>> longitudeSite = WebpageCallback.PublishBindingCache.DoubleSite10;
			if (WebpageCallback.PublishBindingCache.ObjectSite9 == null)
			{
				WebpageCallback.PublishBindingCache.ObjectSite9 = CallSite<Func<CallSite, object, dynamic>>.Create(Binder.GetMember(CSharpBinderFlags.None, "Longitude", typeof(WebpageCallback), new CSharpArgumentInfo[]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			// Longitude is read before Latitude, and the two are passed in that same order below.
			// Neither is range-checked, so values outside -180..180 or -90..90 reach the event as
			// given.
			double longitude = longitudeConvert(longitudeSite, WebpageCallback.PublishBindingCache.ObjectSite9.Target(WebpageCallback.PublishBindingCache.ObjectSite9, a));
			if (WebpageCallback.PublishBindingCache.DoubleSite12 == null)
			{
				Type typeFromHandle6 = typeof(WebpageCallback);
				WebpageCallback.PublishBindingCache.DoubleSite12 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(double), typeFromHandle6));
			}
			Func<CallSite, object, double> latitudeConvert = WebpageCallback.PublishBindingCache.DoubleSite12.Target;
			CallSite<Func<CallSite, object, double>> latitudeSite = WebpageCallback.PublishBindingCache.DoubleSite12;
			if (WebpageCallback.PublishBindingCache.ObjectSite11 == null)
			{
				WebpageCallback.PublishBindingCache.ObjectSite11 = CallSite<Func<CallSite, object, dynamic>>.Create(Binder.GetMember(CSharpBinderFlags.None, "Latitude", typeof(WebpageCallback), new CSharpArgumentInfo[]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			// Latitude is the last value read. Reaching the next line means all six values were
			// bound and converted, so the event is never raised with a partial set.
			double latitude = latitudeConvert(latitudeSite, WebpageCallback.PublishBindingCache.ObjectSite11.Target(WebpageCallback.PublishBindingCache.ObjectSite11, a));
			// The arguments follow the order name, type, start, end, longitude, latitude. Swapping
			// two of the doubles would still compile, so this order has to be kept by hand.
			b.RaiseFeatureMouseContextEvent(markName, markType, startTime, endTime, longitude, latitude);
		}

		/// <summary>
		/// Follows the same steps as PublishViewport for the first six members, then reads a
		/// seventh integer member Tou, and raises the button click event instead of the context
		/// event.
		/// </summary>
		private void PublishViewportWithZoom(object a)
		{
			// Uses PublishWithZoomBindingCache rather than the cache of PublishViewport, so the
			// sites for identically named members are separate and a change to one method's
			// bindings leaves the other untouched.
			FeatureLayerCollection b = map.FeatureLayerCollection;
			if (WebpageCallback.PublishWithZoomBindingCache.StringSite2 == null)
			{
				Type typeFromHandle = typeof(WebpageCallback);
				WebpageCallback.PublishWithZoomBindingCache.StringSite2 = CallSite<Func<CallSite, object, string>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(string), typeFromHandle));
			}
			Func<CallSite, object, string> target = WebpageCallback.PublishWithZoomBindingCache.StringSite2.Target;
			CallSite<Func<CallSite, object, string>> nameSite = WebpageCallback.PublishWithZoomBindingCache.StringSite2;
			if (WebpageCallback.PublishWithZoomBindingCache.ObjectSite1 == null)
			{
				WebpageCallback.PublishWithZoomBindingCache.ObjectSite1 = CallSite<Func<CallSite, object, dynamic>>.Create(Binder.GetMember(CSharpBinderFlags.None, "MarkName", typeof(WebpageCallback), new CSharpArgumentInfo[]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			string markName = target(nameSite, WebpageCallback.PublishWithZoomBindingCache.ObjectSite1.Target(WebpageCallback.PublishWithZoomBindingCache.ObjectSite1, a));
			if (WebpageCallback.PublishWithZoomBindingCache.IntSite4 == null)
			{
				Type typeFromHandle2 = typeof(WebpageCallback);
				WebpageCallback.PublishWithZoomBindingCache.IntSite4 = CallSite<Func<CallSite, object, int>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(int), typeFromHandle2));
			}
			Func<CallSite, object, int> typeConvert = WebpageCallback.PublishWithZoomBindingCache.IntSite4.Target;
			CallSite<Func<CallSite, object, int>> typeSite = WebpageCallback.PublishWithZoomBindingCache.IntSite4;
			if (WebpageCallback.PublishWithZoomBindingCache.ObjectSite3 == null)
			{
				WebpageCallback.PublishWithZoomBindingCache.ObjectSite3 = CallSite<Func<CallSite, object, dynamic>>.Create(Binder.GetMember(CSharpBinderFlags.None, "MarkType", typeof(WebpageCallback), new CSharpArgumentInfo[]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			int markType = typeConvert(typeSite, WebpageCallback.PublishWithZoomBindingCache.ObjectSite3.Target(WebpageCallback.PublishWithZoomBindingCache.ObjectSite3, a));
			if (WebpageCallback.PublishWithZoomBindingCache.DoubleSite6 == null)
			{
				Type typeFromHandle3 = typeof(WebpageCallback);
				WebpageCallback.PublishWithZoomBindingCache.DoubleSite6 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(double), typeFromHandle3));
			}
			Func<CallSite, object, double> startConvert = WebpageCallback.PublishWithZoomBindingCache.DoubleSite6.Target;
			CallSite<Func<CallSite, object, double>> startSite = WebpageCallback.PublishWithZoomBindingCache.DoubleSite6;
			if (WebpageCallback.PublishWithZoomBindingCache.ObjectSite5 == null)
			{
				WebpageCallback.PublishWithZoomBindingCache.ObjectSite5 = CallSite<Func<CallSite, object, dynamic>>.Create(Binder.GetMember(CSharpBinderFlags.None, "StartTime", typeof(WebpageCallback), new CSharpArgumentInfo[]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			double startTime = startConvert(startSite, WebpageCallback.PublishWithZoomBindingCache.ObjectSite5.Target(WebpageCallback.PublishWithZoomBindingCache.ObjectSite5, a));
			if (WebpageCallback.PublishWithZoomBindingCache.DoubleSite8 == null)
			{
				Type typeFromHandle4 = typeof(WebpageCallback);
				WebpageCallback.PublishWithZoomBindingCache.DoubleSite8 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(double), typeFromHandle4));
			}
			Func<CallSite, object, double> endConvert = WebpageCallback.PublishWithZoomBindingCache.DoubleSite8.Target;
			CallSite<Func<CallSite, object, double>> endSite = WebpageCallback.PublishWithZoomBindingCache.DoubleSite8;
			if (WebpageCallback.PublishWithZoomBindingCache.ObjectSite7 == null)
			{
				WebpageCallback.PublishWithZoomBindingCache.ObjectSite7 = CallSite<Func<CallSite, object, dynamic>>.Create(Binder.GetMember(CSharpBinderFlags.None, "EndTime", typeof(WebpageCallback), new CSharpArgumentInfo[]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			double endTime = endConvert(endSite, WebpageCallback.PublishWithZoomBindingCache.ObjectSite7.Target(WebpageCallback.PublishWithZoomBindingCache.ObjectSite7, a));
			if (WebpageCallback.PublishWithZoomBindingCache.DoubleSite10 == null)
			{
				Type typeFromHandle5 = typeof(WebpageCallback);
				WebpageCallback.PublishWithZoomBindingCache.DoubleSite10 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(double), typeFromHandle5));
			}
			Func<CallSite, object, double> longitudeConvert = WebpageCallback.PublishWithZoomBindingCache.DoubleSite10.Target;
			CallSite<Func<CallSite, object, double>> longitudeSite = WebpageCallback.PublishWithZoomBindingCache.DoubleSite10;
			if (WebpageCallback.PublishWithZoomBindingCache.ObjectSite9 == null)
			{
				WebpageCallback.PublishWithZoomBindingCache.ObjectSite9 = CallSite<Func<CallSite, object, dynamic>>.Create(Binder.GetMember(CSharpBinderFlags.None, "Longitude", typeof(WebpageCallback), new CSharpArgumentInfo[]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			double longitude = longitudeConvert(longitudeSite, WebpageCallback.PublishWithZoomBindingCache.ObjectSite9.Target(WebpageCallback.PublishWithZoomBindingCache.ObjectSite9, a));
			if (WebpageCallback.PublishWithZoomBindingCache.DoubleSite12 == null)
			{
				Type typeFromHandle6 = typeof(WebpageCallback);
				WebpageCallback.PublishWithZoomBindingCache.DoubleSite12 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(double), typeFromHandle6));
			}
			Func<CallSite, object, double> latitudeConvert = WebpageCallback.PublishWithZoomBindingCache.DoubleSite12.Target;
			CallSite<Func<CallSite, object, double>> latitudeSite = WebpageCallback.PublishWithZoomBindingCache.DoubleSite12;
			if (WebpageCallback.PublishWithZoomBindingCache.ObjectSite11 == null)
			{
				WebpageCallback.PublishWithZoomBindingCache.ObjectSite11 = CallSite<Func<CallSite, object, dynamic>>.Create(Binder.GetMember(CSharpBinderFlags.None, "Latitude", typeof(WebpageCallback), new CSharpArgumentInfo[]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			double latitude = latitudeConvert(latitudeSite, WebpageCallback.PublishWithZoomBindingCache.ObjectSite11.Target(WebpageCallback.PublishWithZoomBindingCache.ObjectSite11, a));
			// Only this method binds Tou, and its sites come after Latitude, so an argument
			// lacking Tou still has its first six members read before the binder throws.
			if (WebpageCallback.PublishWithZoomBindingCache.IntSite14 == null)
			{
				Type typeFromHandle7 = typeof(WebpageCallback);
				WebpageCallback.PublishWithZoomBindingCache.IntSite14 = CallSite<Func<CallSite, object, int>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(int), typeFromHandle7));
			}
			Func<CallSite, object, int> touConvert = WebpageCallback.PublishWithZoomBindingCache.IntSite14.Target;
			CallSite<Func<CallSite, object, int>> touSite = WebpageCallback.PublishWithZoomBindingCache.IntSite14;
			if (WebpageCallback.PublishWithZoomBindingCache.ObjectSite13 == null)
			{
				WebpageCallback.PublishWithZoomBindingCache.ObjectSite13 = CallSite<Func<CallSite, object, dynamic>>.Create(Binder.GetMember(CSharpBinderFlags.None, "Tou", typeof(WebpageCallback), new CSharpArgumentInfo[]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			// As with MarkType, a fractional runtime value for Tou is truncated toward zero, so
			// -1.5 becomes -1.
			int tou = touConvert(touSite, WebpageCallback.PublishWithZoomBindingCache.ObjectSite13.Target(WebpageCallback.PublishWithZoomBindingCache.ObjectSite13, a));
			// Tou is appended after latitude as the extra last argument, and the first six
			// arguments keep the same order as in the context event.
			b.RaiseFeatureMouseButtonClickEvent(markName, markType, startTime, endTime, longitude, latitude, tou);
		}
	}
}
