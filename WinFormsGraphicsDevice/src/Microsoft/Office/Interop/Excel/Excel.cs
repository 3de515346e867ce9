/*
 * Declares just enough of Excel's COM automation surface to start Excel, open a workbook, walk its
 * sheets and reach cells late-bound. An Application is created through its CoClass, and
 * Workbooks.Open turns a file into a Workbook. Worksheets yields sheet objects that can be cast to
 * Worksheet, whose Cells indexer reaches single cells. Close on the workbook and then Quit on the
 * application end the session. Guids and DispIds must match Excel's own, since calls are routed by
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Only Close is declared. Its three optional arguments travel as VARIANTs, so omitted ones
    /// reach Excel as missing, and LCIDConversion(3) makes the runtime pass the caller's locale as
    /// a fourth argument.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("000208DA-0000-0000-C000-000000000046")]
    public interface _Workbook
    {
        [DispId(0x115), MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(3)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);
    }
    /// <summary>
    /// Dual interface, so the member below is reachable through the vtable or through IDispatch by
    /// its DispId.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("00020846-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Range : IEnumerable
    {
        /// <summary>
        /// DispId 0 is the default member, so range[row, col] reads or writes a cell through the
        /// COM default property; PreserveSig means failing HRESULTs are not turned into exceptions
        /// here. The cell comes back dynamic, as embedded interop types give it, so that
        /// Cells[r, c].Value reaches the cell's Value late-bound.
        /// </summary>
        [DispId(0), IndexerName("_Default")]
        dynamic this[[In, Optional, MarshalAs(UnmanagedType.Struct)] object RowIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnIndex] { [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: In, Optional, MarshalAs(UnmanagedType.Struct)] set; }
    }
    [ComImport, DefaultMember("_Default"), TypeIdentifier, Guid("000208D7-0000-0000-C000-000000000046")]
    public interface Sheets : IEnumerable
    {
        /// <summary>
        /// The new modifier hides IEnumerable.GetEnumerator, so a foreach over a Sheets value calls
        /// this COM member; the custom marshaler wraps the enumerator Excel returns as a .NET
        /// IEnumerator over the sheet objects.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
    /// <summary>
    /// Members shared by Application below; each call reaches Excel by the DispId given.
    /// </summary>
    [Guid("000208D5-0000-0000-C000-000000000046"), ComImport, TypeIdentifier, DefaultMember("_Default")]
    public interface _Application
    {
        /// <summary>
        /// Runs a named macro with up to thirty optional VARIANT arguments, where omitted ones go
        /// as missing, and returns the macro's result as a plain object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x103), MethodImpl(MethodImplOptions.InternalCall)]
        object Run([In, Optional, MarshalAs(UnmanagedType.Struct)] object Macro, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg1, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg2, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg3, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg4, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg5, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg6, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg7, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg8, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg9, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg10, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg11, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg12, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Arg13, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg14, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg15, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg16, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg17, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg18, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg19, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg20, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg21, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg22, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg23, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg24, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg25, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Arg26, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg27, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg28, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg29, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Arg30);
        /// <summary>
        /// Entry to the open workbooks, and the route to Open for loading a file.
        /// </summary>
        [DispId(0x23c)]
        Workbooks Workbooks { [DispId(0x23c), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Typed as Sheets so the result can be walked with foreach.
        /// </summary>
        [DispId(0x1ee)]
        Sheets Worksheets { [DispId(0x1ee), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// DispId 0 makes this read-only string the default value of the application object.
        /// </summary>
        [DispId(0)]
        string _Default { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Quit asks Excel to close; call it after Close on each opened workbook, since the Excel
        /// process started through Application otherwise keeps running.
        /// </summary>
        [DispId(0x12e), MethodImpl(MethodImplOptions.InternalCall)]
        void Quit();
    }
    [DefaultMember("_Default"), ComImport, Guid("000208DB-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Workbooks : IEnumerable
    {
        /// <summary>
        /// Only Filename is required and goes as a BSTR; the other fourteen parameters are optional
        /// VARIANTs sent as missing when omitted. LCIDConversion(15) appends the locale as a
        /// sixteenth argument, and the returned Workbook is what Close is later called on.
        /// </summary>
        [LCIDConversion(15), DispId(0x783), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Open([In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object UpdateLinks, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnly, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Format, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] object IgnoreReadOnlyRecommended, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Origin, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Delimiter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Editable, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Notify, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Converter, [Optional, In, MarshalAs(UnmanagedType.Struct)] object AddToMru, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Local, [Optional, In, MarshalAs(UnmanagedType.Struct)] object CorruptLoad);
    }
    // Workbook, Worksheet and Application below are added beside the repo's own copy of the
    // Excel interop types, with Excel's own Guids and DispIds; Excel itself is a host program that
    // is not on this machine, so creating Application there fails as it would without Excel.
    [ComImport, TypeIdentifier, Guid("000208DA-0000-0000-C000-000000000046")]
    public interface Workbook : _Workbook
    {
    }
    /// <summary>
    /// Dual interface giving a sheet's read-only Name and its Cells range; a sheet from Sheets is
    /// cast to this type, and Cells[r, c] counts rows and columns from 1 as Excel does.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("000208D8-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Worksheet
    {
        [DispId(0x6e)]
        string Name { [DispId(0x6e), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0xee)]
        Range Cells { [DispId(0xee), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    /// <summary>
    /// CoClass lets code write new Application(); the runtime then creates the COM class named by
    /// ApplicationClass's Guid and returns it as this interface, so that Guid must stay Excel's
    /// class id.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("000208D5-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass))]
    public interface Application : _Application
    {
    }
    /// <summary>
    /// Has no members and only carries the class id used to create Excel; ClassInterfaceType.None
    /// stops the runtime from generating a class interface for it.
    /// </summary>
    [ComImport, Guid("00024500-0000-0000-C000-000000000046"), ClassInterface(ClassInterfaceType.None)]
    public class ApplicationClass
    {
    }
}
