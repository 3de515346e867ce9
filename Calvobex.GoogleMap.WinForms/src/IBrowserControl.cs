/*
 * Declares a COM-imported dual automation interface for an embedded browser control, covering
 * navigation, view position and size, named item storage, script execution, channel status and
 * transfer, and on/off settings, plus small enums whose explicit numbers cross the COM boundary as
 * plain integers. Members carry DispIds for late-bound callers and rely on declaration order for
 * early-bound calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// ComImport without an InterfaceType attribute makes the runtime treat this as dual and call
/// members through vtable slots in declaration order, so reordering, inserting or removing a member
/// shifts every later slot.
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FOleAutomation)]
[Guid("D30C1661-CDAF-11d0-8A3E-00C04FC9E26E")]
internal interface IBrowserControl
{
    [DispId(100)]
    void GoBack();

    [DispId(101)]
    void GoForward();

    [DispId(102)]
    void GoHome();

    [DispId(103)]
    void Stop();

    /// <summary>
    /// Optional arguments go by reference as VARIANTs, so each must be held in a local object
    /// variable even when not used.
    /// </summary>
    [DispId(104)]
    void Navigate([In] string url, [In] ref object flags, [In] ref object targetFrameName, [In] ref object postData, [In] ref object headers);

    [DispId(-550)]
    void Refresh();

    [DispId(105)]
    void Print([In] ref object level);

    [DispId(106)]
    void Close();

    /// <summary>
    /// The getter's result is marshaled as an IDispatch pointer and arrives as a COM object reached
    /// late-bound or by casting.
    /// </summary>
    [DispId(200)]
    object Document
    {
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    [DispId(201)]
    object Parent
    {
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    [DispId(202)]
    object Opener
    {
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    [DispId(203)]
    object Frames
    {
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    [DispId(204)]
    bool IsLoaded { get; }

    [DispId(205)]
    string LocationUrl { get; }

    [DispId(206)]
    int ViewWidth { get; set; }

    [DispId(207)]
    int ViewHeight { get; set; }

    [DispId(208)]
    int ViewLeft { get; set; }

    [DispId(209)]
    int ViewTop { get; set; }

    [DispId(210)]
    string StatusText { get; }

    [DispId(211)]
    string Title { get; }

    [DispId(212)]
    bool IsBusy { get; }

    [DispId(300)]
    void Reset();

    [DispId(301)]
    void ClientToWindow(out int width, out int height);

    [DispId(302)]
    void SetItem([In] string name, [In] object value);

    [DispId(303)]
    object GetItem([In] string name);

    [DispId(0)]
    string Name { get; }

    [DispId(-515)]
    int LoadProgress { get; }

    [DispId(400)]
    string Url { get; }

    [DispId(401)]
    string Referrer { get; }

    [DispId(402)]
    bool IsVisible { get; set; }

    [DispId(403)]
    bool IsMenuBarVisible { get; set; }

    [DispId(404)]
    string DefaultCharset { get; set; }

    [DispId(405)]
    int ZoomPercent { get; set; }

    [DispId(406)]
    bool IsScriptEnabled { get; set; }

    [DispId(407)]
    bool IsImageEnabled { get; set; }

    [DispId(500)]
    void ExecuteScript([In] ref object url, [In] ref object flags, [In] ref object targetFrameName, [In] ref object postData, [In] ref object headers);

    /// <summary>
    /// Takes and returns the enums below, whose numbers are sent as plain integers, so those values
    /// must not change.
    /// </summary>
    [DispId(501)]
    ComponentStateOption QueryStatus([In] ChannelOption channel);

    /// <summary>
    /// The output pointer is passed unmarshaled, so the caller supplies the native address.
    /// </summary>
    [DispId(502)]
    void BeginTransfer([In] ChannelOption channel, [In] ProcessModeOption mode, ref object input, IntPtr output);

    [DispId(503)]
    void ShowModal([In] ref object id, [In] ref object show, [In] ref object size);

    /// <summary>
    /// Reuses the Windows Forms WebBrowserReadyState enum as the return type.
    /// </summary>
    [DispId(-525)]
    WebBrowserReadyState ReadyState { get; }

    [DispId(550)]
    bool IsSilent { get; set; }

    [DispId(551)]
    bool IsPrintingEnabled { get; set; }

    [DispId(552)]
    bool IsCacheEnabled { get; set; }

    [DispId(553)]
    bool IsCookieEnabled { get; set; }

    [DispId(554)]
    bool IsDialogsShown { get; set; }

    [DispId(555)]
    bool IsClickSoundEnabled { get; set; }

    [DispId(556)]
    bool IsSecure { get; set; }
}

internal enum ProcessModeOption
{
    Default = 0,
}

internal enum ComponentStateOption
{
    Active = 1,
}

internal enum ChannelOption
{
    Primary = 63,
    Secondary = 64,
}

internal enum ConnectionModeOption
{
    Disabled = 0,
    ReadOnly = 1,
    ReadWrite = 2,
}
