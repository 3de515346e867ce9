// Stand-in for the RFID reader's native DLL (the DBRFIDDLLFUNCTIONS entry points that
// nDB_DLLFunctionsWrapper calls through Module1). The reader is a device: this stand-in answers
// the same entry points over an 8 KB tag memory kept in a file. The file is the one named by the
// environment variable RFID_TAG_FILE, else rfid_tag.bin in the temp folder. A missing file is no
// tag on the antenna (deleting it plays a tag taken off); a write to a missing file puts a blank tag
// on first.
using System;
using System.Diagnostics;
using System.IO;

namespace nDB_DLLFunctionsWrapper
{
    public static unsafe class Module1
    {
        public const int TagSize = 8192;
        public const string TagFileVariable = "RFID_TAG_FILE";
        private const string ReaderName = "File tag reader";

        // Status codes returned by the read/write entry points and GetStatus.
        private const byte StatusOk = 0;
        private const byte StatusNotInitialised = 1;
        private const byte StatusNoTag = 2;
        private const byte StatusOutOfRange = 3;

        private static string tagFile;
        private static byte function;
        private static byte status = StatusNotInitialised;
        private static int eventStatus;
        private static byte progress;
        private static byte[] readBuffer = new byte[0];
        private static ushort writeLength;
        private static readonly Stopwatch operationTime = new Stopwatch();
        private static readonly object gate = new object();

        public static void vF_DBRFIDDLLFUNCTIONS_Init()
        {
            lock (gate)
            {
                tagFile = Environment.GetEnvironmentVariable(TagFileVariable);
                if (string.IsNullOrEmpty(tagFile))
                    tagFile = Path.Combine(Path.GetTempPath(), "rfid_tag.bin");
                readBuffer = new byte[0];
                writeLength = 0;
                progress = 0;
                status = StatusOk;
            }
        }

        public static void vF_DBRFIDDLLFUNCTIONS_SetFunction(byte BYTE_Function)
        {
            function = BYTE_Function;
        }

        public static byte bF_DBRFIDDLLFUNCTIONS_GetFunction()
        {
            return function;
        }

        /// <summary>Number of readers found: the file reader once Init has run.</summary>
        public static byte bF_DBRFIDDLLFUNCTIONS_ListReader()
        {
            return (byte)(tagFile == null ? 0 : 1);
        }

        public static byte bF_DBRFIDDLLFUNCTIONS_ReadDLLVersion()
        {
            return 1;
        }

        /// <summary>1 when the reader is initialised and a tag (the file) is on it.</summary>
        public static byte bF_DBRFIDDLLFUNCTIONS_CheckTagReaderAndTagAreOK()
        {
            return (byte)(tagFile != null && File.Exists(tagFile) ? 1 : 0);
        }

        public static void vF_DBRFIDDLLFUNCTIONS_OnReaderTagChecked(byte Byte_ReturnedIncrementalNumber, sbyte* pchar_ReaderName, int Boolean_TagOk, int LONG_Status)
        {
            eventStatus = LONG_Status;
        }

        public static void vF_DBRFIDDLLFUNCTIONS_OnWriteTag(byte BYTE_ReturnedIncrementalNumber, ushort WORD_Length, int LONG_Status, byte BYTE_TryNumber)
        {
            eventStatus = LONG_Status;
        }

        /// <summary>Reads WORD_Length bytes from WORD_StartAddress; the result is taken with GetData.</summary>
        public static byte bF_DBRFIDDLLFUNCTIONS_ReadTag(ushort WORD_StartAddress, ushort WORD_Length)
        {
            lock (gate)
            {
                operationTime.Restart();
                readBuffer = new byte[0];
                status = Check(WORD_StartAddress, WORD_Length);
                if (status == StatusOk)
                {
                    using (FileStream tag = new FileStream(tagFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        tag.Position = WORD_StartAddress;
                        byte[] data = new byte[WORD_Length];
                        int read = 0, n;
                        while (read < data.Length && (n = tag.Read(data, read, data.Length - read)) > 0)
                            read += n;
                        Array.Resize(ref data, read);
                        readBuffer = data;
                    }
                }
                progress = 100;
                operationTime.Stop();
                return status;
            }
        }

        /// <summary>Writes WORD_Length bytes from pb_Data at WORD_StartAddress.</summary>
        public static byte bF_DBRFIDDLLFUNCTIONS_WriteTag(ushort WORD_StartAddress, ushort WORD_Length, byte* pb_Data)
        {
            lock (gate)
            {
                operationTime.Restart();
                writeLength = 0;
                if (tagFile != null && !File.Exists(tagFile))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(tagFile)));
                    File.WriteAllBytes(tagFile, new byte[TagSize]);
                }
                status = Check(WORD_StartAddress, WORD_Length);
                if (status == StatusOk)
                {
                    byte[] data = new byte[WORD_Length];
                    for (int i = 0; i < data.Length; i++)
                        data[i] = pb_Data[i];
                    using (FileStream tag = new FileStream(tagFile, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                    {
                        tag.Position = WORD_StartAddress;
                        tag.Write(data, 0, data.Length);
                    }
                    writeLength = WORD_Length;
                }
                progress = 100;
                operationTime.Stop();
                return status;
            }
        }

        private static byte Check(ushort start, ushort length)
        {
            progress = 0;
            if (tagFile == null)
                return StatusNotInitialised;
            if (!File.Exists(tagFile))
                return StatusNoTag;
            if (start + length > TagSize)
                return StatusOutOfRange;
            return StatusOk;
        }

        /// <summary>Copies the last read data, at most Word_Length bytes, into pb_Data.</summary>
        public static void vF_DBRFIDDLLFUNCTIONS_GetData(byte* pb_Data, ushort Word_Length)
        {
            lock (gate)
            {
                for (int i = 0; i < Math.Min((int)Word_Length, readBuffer.Length); i++)
                    pb_Data[i] = readBuffer[i];
            }
        }

        /// <summary>Copies the reader's name, null-terminated and cut to Word_Length bytes, into pc_Data.</summary>
        public static void vF_DBRFIDDLLFUNCTIONS_GetFirstString(sbyte* pc_Data, ushort Word_Length)
        {
            if (Word_Length == 0)
                return;
            int length = Math.Min(ReaderName.Length, Word_Length - 1);
            for (int i = 0; i < length; i++)
                pc_Data[i] = (sbyte)ReaderName[i];
            pc_Data[length] = 0;
        }

        public static byte bF_DBRFIDDLLFUNCTIONS_GetStatus()
        {
            return status;
        }

        public static int LONGF_DBRFIDDLLFUNCTIONS_GetLongStatus()
        {
            return status;
        }

        public static int LONGF_DBRFIDDLLFUNCTIONS_GetLongEventStatus()
        {
            return eventStatus;
        }

        /// <summary>Milliseconds the last read or write took.</summary>
        public static uint ULF_DBRFIDDLLFUNCTIONS_GetEllapsedTime()
        {
            return (uint)operationTime.ElapsedMilliseconds;
        }

        public static byte bF_DBRFIDDLLFUNCTIONS_GetProgress()
        {
            return progress;
        }

        public static ushort WORDF_DBRFIDDLLFUNCTIONS_GetReadLength()
        {
            return (ushort)readBuffer.Length;
        }

        public static ushort WORDF_DBRFIDDLLFUNCTIONS_GetWriteLength()
        {
            return writeLength;
        }
    }
}
