/*
 * Drives the map page through one ConnectivityMonitorBase. Setter-style methods pack their values
 * into an object array and pass it, with a script name looked up by key, to ReadStringAsync
 * without awaiting it or keeping its result. Getter-style methods await EvaluateIntAsync for
 * integers, or await a call that returns a dynamic object and read its numeric members through
 * ReadDouble. ReadDouble binds each member read and double conversion at run time and caches the
 * bound call sites in the static fields of three nested classes, so every MapBridge instance
 * shares them once created. GetThumbnailAsync awaits FetchStateAsync and keeps the result only if
 * it is an Image.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.CSharp.RuntimeBinder;
using Calvobex.GoogleMap;
using Calvobex.GoogleMap.GeoData;

internal partial class MapBridge
{
    /// <summary>
    /// Backing field for Bridge; only the constructor assigns it, so a MapBridge keeps the same
    /// connection for its whole lifetime.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ConnectivityMonitorBase bridge;

    internal ConnectivityMonitorBase Bridge
    {
        get => this.bridge;
        private set => this.bridge = value;
    }

    /// <summary>
    /// There is no null check: a null bridge is stored, and each later call fails with a
    /// NullReferenceException, thrown directly by the void methods or carried by the returned task
    /// of the async ones.
    /// </summary>
    internal MapBridge(ConnectivityMonitorBase bridge) => this.Bridge = bridge;

    /// <summary>
    /// The map type goes out as its underlying int, so the page receives the enum's numeric value,
    /// not its name.
    /// </summary>
    internal void Dispatch(MapTypeIdOption mapType)
    {
        ConnectivityMonitorBase bridge = this.Bridge;
        string url = StringLookup2.hyx("", 63445);
        object[] objArray = new object[NumericHelper.hyp(0)];
        objArray[NumericHelper.hyp(1)] = (object) (int) mapType;
        bridge.ReadStringAsync(url, objArray);
    }

    /// <summary>
    /// No arguments are sent (a null array); the page's integer answer is awaited and returned as
    /// is.
    /// </summary>
    internal async Task<int> GetZoomAsync()
    {
        return await this.Bridge.EvaluateIntAsync(StringLookup2.hyx("", 62093), (object[]) null);
    }

    internal void Dispatch(int value)
    {
        ConnectivityMonitorBase bridge = this.Bridge;
        string url = StringLookup2.hyx("", 60853);
        object[] objArray = new object[NumericHelper.hyp(0)];
        objArray[NumericHelper.hyp(1)] = (object) value;
        bridge.ReadStringAsync(url, objArray);
    }

    /// <summary>
    /// The result is read dynamically: the member named by key 63528 becomes the latitude and the
    /// one named by key 62626 the longitude, each converted to double.
    /// </summary>
    internal async Task<LatLng> GetCenterAsync()
    {
        object result = await this.Bridge.__ncacc9382a30b84af834a16bd(StringLookup2.hyx("", 60907), (object[]) null);
        double lat = ReadDouble(result, 63528, ref CenterSites.GetLatMemberSite, ref CenterSites.LatConvertSite);
        double lng = ReadDouble(result, 62626, ref CenterSites.GetLngMemberSite, ref CenterSites.LngConvertSite);
        return new LatLng(lat, lng);
    }

    /// <summary>
    /// Latitude is packed before longitude, both as boxed doubles.
    /// </summary>
    internal void Dispatch(LatLng latLng)
    {
        ConnectivityMonitorBase bridge = this.Bridge;
        string url = StringLookup2.hyx("", 57646);
        object[] objArray = new object[NumericHelper.hyp(3)];
        objArray[NumericHelper.hyp(1)] = (object) latLng.Lat;
        objArray[NumericHelper.hyp(0)] = (object) latLng.Lng;
        bridge.ReadStringAsync(url, objArray);
    }

    /// <summary>
    /// Awaits an integer answer from the page for a call sent with no arguments.
    /// </summary>
    internal async Task<int> Notify()
    {
        return await this.Bridge.EvaluateIntAsync(StringLookup2.hyx("", 60874), (object[]) null);
    }

    internal void Notify(int value)
    {
        ConnectivityMonitorBase bridge = this.Bridge;
        string url = StringLookup2.hyx("", 59749);
        object[] objArray = new object[NumericHelper.hyp(0)];
        objArray[NumericHelper.hyp(1)] = (object) value;
        bridge.ReadStringAsync(url, objArray);
    }

    /// <summary>
    /// Four members of the one result are read through four separate call-site pairs, then passed
    /// to LatLngBounds as south-west latitude, south-west longitude, north-east latitude and
    /// north-east longitude.
    /// </summary>
    internal async Task<LatLngBounds> GetBoundsAsync()
    {
        object result = await this.Bridge.__ncacc9382a30b84af834a16bd(StringLookup2.hyx("", 58784), (object[]) null);
        double swLat = ReadDouble(result, 62121, ref BoundsSites.GetSwLatMemberSite, ref BoundsSites.SwLatConvertSite);
        double swLng = ReadDouble(result, 57578, ref BoundsSites.GetSwLngMemberSite, ref BoundsSites.SwLngConvertSite);
        double neLat = ReadDouble(result, 59009, ref BoundsSites.GetNeLatMemberSite, ref BoundsSites.NeLatConvertSite);
        double neLng = ReadDouble(result, 59694, ref BoundsSites.GetNeLngMemberSite, ref BoundsSites.NeLngConvertSite);
        return new LatLngBounds(swLat, swLng, neLat, neLng);
    }

    /// <summary>
    /// Packs the corners in the order GetBoundsAsync reads them: south-west latitude and longitude,
    /// then north-east latitude and longitude.
    /// </summary>
    internal void Dispatch(LatLngBounds bounds)
    {
        ConnectivityMonitorBase bridge = this.Bridge;
        string url = StringLookup2.hyx("", 59541);
        object[] objArray = new object[NumericHelper.hyp(4)];
        objArray[NumericHelper.hyp(1)] = (object) bounds.SwLatLng.Lat;
        objArray[NumericHelper.hyp(0)] = (object) bounds.SwLatLng.Lng;
        objArray[NumericHelper.hyp(3)] = (object) bounds.NeLatLng.Lat;
        objArray[NumericHelper.hyp(5)] = (object) bounds.NeLatLng.Lng;
        bridge.ReadStringAsync(url, objArray);
    }

    /// <summary>
    /// Packs the bounds exactly as Dispatch(LatLngBounds) does; only the script key differs.
    /// </summary>
    internal void Notify(LatLngBounds bounds)
    {
        ConnectivityMonitorBase bridge = this.Bridge;
        string url = StringLookup2.hyx("", 58859);
        object[] objArray = new object[NumericHelper.hyp(4)];
        objArray[NumericHelper.hyp(1)] = (object) bounds.SwLatLng.Lat;
        objArray[NumericHelper.hyp(0)] = (object) bounds.SwLatLng.Lng;
        objArray[NumericHelper.hyp(3)] = (object) bounds.NeLatLng.Lat;
        objArray[NumericHelper.hyp(5)] = (object) bounds.NeLatLng.Lng;
        bridge.ReadStringAsync(url, objArray);
    }

    /// <summary>
    /// Sends x before y and awaits a dynamic result; the member read through the X sites becomes
    /// the latitude and the one read through the Y sites the longitude.
    /// </summary>
    internal async Task<LatLng> Dispatch(double x, double y)
    {
        ConnectivityMonitorBase bridge = this.Bridge;
        string url = StringLookup2.hyx("", 58676);
        object[] objArray = new object[NumericHelper.hyp(3)];
        objArray[NumericHelper.hyp(1)] = (object) x;
        objArray[NumericHelper.hyp(0)] = (object) y;
        object result = await bridge.__ncacc9382a30b84af834a16bd(url, objArray);
        double lat = ReadDouble(result, 59200, ref LatLngSites.GetXMemberSite, ref LatLngSites.XConvertSite);
        double lng = ReadDouble(result, 58211, ref LatLngSites.GetYMemberSite, ref LatLngSites.YConvertSite);
        return new LatLng(lat, lng);
    }

    internal async Task<int> Padding()
    {
        return await this.Bridge.EvaluateIntAsync(StringLookup2.hyx("", 63596), (object[]) null);
    }

    /// <summary>
    /// Fires its script with no arguments and does not wait for the page to finish.
    /// </summary>
    internal void Refresh() => this.Bridge.ReadStringAsync(StringLookup2.hyx("", 59685), (object[]) null);

    internal void Padding(int value)
    {
        ConnectivityMonitorBase bridge = this.Bridge;
        string url = StringLookup2.hyx("", 59559);
        object[] objArray = new object[NumericHelper.hyp(0)];
        objArray[NumericHelper.hyp(1)] = (object) value;
        bridge.ReadStringAsync(url, objArray);
    }

    internal void Reset() => this.Bridge.ReadStringAsync(StringLookup2.hyx("", 59370), (object[]) null);

    /// <summary>
    /// The heading is sent as given; nothing here checks its range or wraps it.
    /// </summary>
    internal void SetHeading(int heading)
    {
        ConnectivityMonitorBase bridge = this.Bridge;
        string url = StringLookup2.hyx("", 61294);
        object[] objArray = new object[NumericHelper.hyp(0)];
        objArray[NumericHelper.hyp(1)] = (object) heading;
        bridge.ReadStringAsync(url, objArray);
    }

    /// <summary>
    /// A result that is not an Image, null included, yields null rather than an exception.
    /// </summary>
    internal async Task<Image> GetThumbnailAsync()
    {
        object result = await this.Bridge.FetchStateAsync();
        return result as Image;
    }

    /// <summary>
    /// Reads one member of a dynamic object as a double. Both call sites are created on first use
    /// and stored back through ref into the caller's static field, so later calls skip binding. A
    /// member site fixes its member name when it is created, so each field pair must always be
    /// passed with the same nameKey; another key would still read the first member. A missing
    /// member, or a value the binder cannot convert to double, throws RuntimeBinderException.
    /// </summary>
    private static double ReadDouble(
        object target,
        int nameKey,
        ref CallSite<Func<CallSite, object, object>> memberSite,
        ref CallSite<Func<CallSite, object, double>> convertSite)
    {
        if (convertSite == null)
            convertSite = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert((CSharpBinderFlags) NumericHelper.hyp(6), typeof (double), typeof (MapBridge)));
        if (memberSite == null)
        {
            CSharpArgumentInfo[] argumentInfos = new CSharpArgumentInfo[NumericHelper.hyp(0)];
            argumentInfos[NumericHelper.hyp(1)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags) NumericHelper.hyp(1), (string) null);
            memberSite = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags) NumericHelper.hyp(1), StringLookup2.hyx("", nameKey), typeof (MapBridge), argumentInfos));
        }
        // The member is read first, then its value is converted; the conversion binds to whatever
        // runtime type the member holds.
        return convertSite.Target(convertSite, memberSite.Target(memberSite, target));
    }

    /// <summary>
    /// Call-site cache for GetBoundsAsync: one member site and one conversion site per corner
    /// coordinate, static and so shared by every MapBridge.
    /// </summary>
    private static class BoundsSites
    {
        public static CallSite<Func<CallSite, object, object>> GetSwLatMemberSite;
        public static CallSite<Func<CallSite, object, double>> SwLatConvertSite;
        public static CallSite<Func<CallSite, object, object>> GetSwLngMemberSite;
        public static CallSite<Func<CallSite, object, double>> SwLngConvertSite;
        public static CallSite<Func<CallSite, object, object>> GetNeLatMemberSite;
        public static CallSite<Func<CallSite, object, double>> NeLatConvertSite;
        public static CallSite<Func<CallSite, object, object>> GetNeLngMemberSite;
        public static CallSite<Func<CallSite, object, double>> NeLngConvertSite;
    }

    /// <summary>
    /// Call-site cache for Dispatch(double, double), holding the sites for the result's two
    /// members.
    /// </summary>
    private static class LatLngSites
    {
        public static CallSite<Func<CallSite, object, object>> GetXMemberSite;
        public static CallSite<Func<CallSite, object, double>> XConvertSite;
        public static CallSite<Func<CallSite, object, object>> GetYMemberSite;
        public static CallSite<Func<CallSite, object, double>> YConvertSite;
    }

    /// <summary>
    /// Call-site cache for GetCenterAsync, holding the sites for the latitude and longitude
    /// members.
    /// </summary>
    private static class CenterSites
    {
        public static CallSite<Func<CallSite, object, object>> GetLatMemberSite;
        public static CallSite<Func<CallSite, object, double>> LatConvertSite;
        public static CallSite<Func<CallSite, object, object>> GetLngMemberSite;
        public static CallSite<Func<CallSite, object, double>> LngConvertSite;
    }
}
