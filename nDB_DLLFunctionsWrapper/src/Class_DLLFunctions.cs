/*
 * Wraps the static members of Module1 in instance methods: each w-prefixed method forwards its
 * arguments to the matching Module1 member and returns that member's result unchanged. The class
 * keeps no state of its own. String arguments are copied into unmanaged memory as null-terminated
 * ANSI text and passed as sbyte pointers. Byte arrays are pinned and passed as byte pointers for
 * the duration of the call.
 */
using System;
using System.Runtime.InteropServices;

namespace nDB_DLLFunctionsWrapper
{
    /// <summary>
    /// Declares no fields, so an instance only routes calls; every result comes from Module1.
    /// </summary>
    public class Class_DLLFunctions:IDisposable
    {

        public Class_DLLFunctions()
        {
           
        }

        private void dm()
        {
           
        }

        public void wvF_DBRFIDDLLFUNCTIONS_Init()
        { 
        Module1.vF_DBRFIDDLLFUNCTIONS_Init();
        }

        public void wvF_DBRFIDDLLFUNCTIONS_SetFunction(byte BYTE_Function)
        {
        Module1.vF_DBRFIDDLLFUNCTIONS_SetFunction(BYTE_Function);
        }

        public byte wbF_DBRFIDDLLFUNCTIONS_ListReader()
        {
            return Module1.bF_DBRFIDDLLFUNCTIONS_ListReader();
        }

        public byte wbF_DBRFIDDLLFUNCTIONS_ReadDLLVersion()
        {
            return Module1.bF_DBRFIDDLLFUNCTIONS_ReadDLLVersion();
        }

        public byte wbF_DBRFIDDLLFUNCTIONS_CheckTagReaderAndTagAreOK()
        {
            return Module1.bF_DBRFIDDLLFUNCTIONS_CheckTagReaderAndTagAreOK();
        }

        /// <summary>
        /// StringToHGlobalAnsi allocates a null-terminated ANSI copy of the reader name and returns
        /// its address, which is then passed as an sbyte pointer; a null name yields IntPtr.Zero
        /// and so a null pointer.
        /// </summary>
        public unsafe void wvF_DBRFIDDLLFUNCTIONS_OnReaderTagChecked(byte Byte_ReturnedIncrementalNumber,string pchar_ReaderName, System.Int32 Boolean_TagOk, System.UInt64 LONG_Status)
        {
            sbyte* pchar_ReaderName2 = null;
            System.IntPtr readerNameCopy = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(pchar_ReaderName);
            pchar_ReaderName2 = (sbyte*)readerNameCopy.ToPointer();

            Module1.vF_DBRFIDDLLFUNCTIONS_OnReaderTagChecked(Byte_ReturnedIncrementalNumber,pchar_ReaderName2, Boolean_TagOk, (int)LONG_Status);
        }

        public byte wbF_DBRFIDDLLFUNCTIONS_ReadTag(System.UInt16 WORD_StartAddress,System.UInt16 WORD_Length)
        {
            return Module1.bF_DBRFIDDLLFUNCTIONS_ReadTag(WORD_StartAddress,WORD_Length);
        }

        public unsafe byte wbF_DBRFIDDLLFUNCTIONS_WriteTag(System.UInt16 WORD_StartAddress, System.UInt16 WORD_Length, byte[] pb_Data)
        {
            // Pinning stops the garbage collector from moving the array while Module1 reads
            // through the pointer, which stays valid only inside this block; a null or zero-length
            // array gives a null pointer. WORD_Length is passed on without being checked against
            // pb_Data.Length.
            fixed (byte* pb_Data2 = pb_Data)
            {
                return Module1.bF_DBRFIDDLLFUNCTIONS_WriteTag(WORD_StartAddress, WORD_Length, pb_Data2);
            }
        }

        public void wvF_DBRFIDDLLFUNCTIONS_OnWriteTag(byte BYTE_ReturnedIncrementalNumber, System.UInt16 WORD_Length,System.UInt64 LONG_Status,byte BYTE_TryNumber)
        {
        Module1.vF_DBRFIDDLLFUNCTIONS_OnWriteTag(BYTE_ReturnedIncrementalNumber, WORD_Length,(int)LONG_Status,BYTE_TryNumber);
        }

        public byte wbF_DBRFIDDLLFUNCTIONS_GetStatus()
        {
        return Module1.bF_DBRFIDDLLFUNCTIONS_GetStatus();
        }

        public byte wbF_DBRFIDDLLFUNCTIONS_GetFunction()
        {
        return Module1.bF_DBRFIDDLLFUNCTIONS_GetFunction();
        }

        public long wLONGF_DBRFIDDLLFUNCTIONS_GetLongStatus()
        {
        return Module1.LONGF_DBRFIDDLLFUNCTIONS_GetLongStatus();
        }

        public long wLONGF_DBRFIDDLLFUNCTIONS_GetLongEventStatus()
        {
            return Module1.LONGF_DBRFIDDLLFUNCTIONS_GetLongEventStatus();
        }

        public unsafe void wvF_DBRFIDDLLFUNCTIONS_GetFirstString(string pc_Data, System.UInt16 Word_Length)
        {
            sbyte* pc_Data2 = null;
            // Works like the reader-name copy above; Word_Length travels separately and is not
            // compared with the string's length.
            System.IntPtr dataCopy = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(pc_Data);
            pc_Data2= (sbyte*) dataCopy.ToPointer();
            Module1.vF_DBRFIDDLLFUNCTIONS_GetFirstString(pc_Data2, Word_Length);
        }

        public unsafe void wvF_DBRFIDDLLFUNCTIONS_GetData(byte[] pb_Data, System.UInt16 Word_Length)
        {
            // The array is pinned only for this call, and Word_Length is passed without being
            // compared with pb_Data.Length.
            fixed (byte* pb_Data2 = pb_Data)
            {
                Module1.vF_DBRFIDDLLFUNCTIONS_GetData(pb_Data2, Word_Length);
            }
        }

        public ulong wULF_DBRFIDDLLFUNCTIONS_GetEllapsedTime()
        {
        return Module1.ULF_DBRFIDDLLFUNCTIONS_GetEllapsedTime();
        }

        public System.UInt16 wbF_DBRFIDDLLFUNCTIONS_GetProgress()
        {
            return Module1.bF_DBRFIDDLLFUNCTIONS_GetProgress();
        }

        public System.UInt16 wWORDF_DBRFIDDLLFUNCTIONS_GetReadLength()
        {
            return Module1.WORDF_DBRFIDDLLFUNCTIONS_GetReadLength();
        }


        public System.UInt16 wWORDF_DBRFIDDLLFUNCTIONS_GetWriteLength()
        {
            return Module1.WORDF_DBRFIDDLLFUNCTIONS_GetWriteLength();
        }

        

        /// <summary>
        /// Has an empty body, so disposing releases nothing; derived classes can override it.
        /// MarshalAs U1 marks the flag as a one-byte boolean for marshaling.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            
        {
        }

        public void Dispose()
        {
            // Passing true follows the standard pattern that separates explicit disposal from
            // finalizer cleanup.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
