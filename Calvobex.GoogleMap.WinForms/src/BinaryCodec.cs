/*
 * Serializes primitive values into a caller-supplied byte array and reads them back. A shared ref
 * offset advances by each value's size, so successive calls lay values end to end. Multi-byte
 * values are written with BitConverter's bytes reversed, and reads reverse them again, so a value
 * read at the same offset matches the one written. Reads must follow the same order and types as
 * the writes.
 */
using System;

internal class BinaryCodec
{
    /// <summary>
    /// Copies source into buffer back to front, so on a little-endian machine BitConverter's order
    /// becomes big-endian. For WriteInt32(1), bytes 01 00 00 00 land as 00 00 00 01 and offset
    /// grows by 4. If buffer runs out, it throws IndexOutOfRangeException with the earlier bytes
    /// already written and offset already advanced.
    /// </summary>
    internal static void WriteBytes(byte[] source, byte[] buffer, ref int offset)
    {
        for (int index = source.Length - 1; index >= 0; index--)
        {
            buffer[offset] = source[index];
            offset++;
        }
    }

    internal static void WriteBoolean(bool value, byte[] buffer, ref int offset)
    {
        WriteBytes(BitConverter.GetBytes(value), buffer, ref offset);
    }

    internal static void WriteByte(byte value, byte[] buffer, ref int offset)
    {
        buffer[offset] = value;
        offset++;
    }

    internal static void WriteInt16(short value, byte[] buffer, ref int offset)
    {
        WriteBytes(BitConverter.GetBytes(value), buffer, ref offset);
    }

    internal static void WriteInt32(int value, byte[] buffer, ref int offset)
    {
        WriteBytes(BitConverter.GetBytes(value), buffer, ref offset);
    }

    internal static void WriteInt64(long value, byte[] buffer, ref int offset)
    {
        WriteBytes(BitConverter.GetBytes(value), buffer, ref offset);
    }

    internal static void WriteUInt64(ulong value, byte[] buffer, ref int offset)
    {
        WriteBytes(BitConverter.GetBytes(value), buffer, ref offset);
    }

    /// <summary>
    /// Fills destination from its last index down, undoing WriteBytes' reversal so BitConverter
    /// gets back its own byte order.
    /// </summary>
    internal static void CopyBytes(byte[] buffer, ref int offset, byte[] destination)
    {
        for (int index = destination.Length - 1; index >= 0; index--)
        {
            destination[index] = buffer[offset];
            offset++;
        }
    }

    internal static bool ReadBoolean(byte[] buffer, ref int offset)
    {
        byte[] bytes = new byte[sizeof(bool)];
        CopyBytes(buffer, ref offset, bytes);
        return BitConverter.ToBoolean(bytes, 0);
    }

    internal static byte ReadByte(byte[] buffer, ref int offset)
    {
        byte value = buffer[offset];
        offset++;
        return value;
    }

    internal static short ReadInt16(byte[] buffer, ref int offset)
    {
        byte[] bytes = new byte[sizeof(short)];
        CopyBytes(buffer, ref offset, bytes);
        return BitConverter.ToInt16(bytes, 0);
    }

    internal static int ReadInt32(byte[] buffer, ref int offset)
    {
        byte[] bytes = new byte[sizeof(int)];
        CopyBytes(buffer, ref offset, bytes);
        return BitConverter.ToInt32(bytes, 0);
    }

    internal static long ReadInt64(byte[] buffer, ref int offset)
    {
        byte[] bytes = new byte[sizeof(long)];
        CopyBytes(buffer, ref offset, bytes);
        return BitConverter.ToInt64(bytes, 0);
    }

    internal static ulong ReadUInt64(byte[] buffer, ref int offset)
    {
        byte[] bytes = new byte[sizeof(ulong)];
        CopyBytes(buffer, ref offset, bytes);
        return BitConverter.ToUInt64(bytes, 0);
    }

    public BinaryCodec()
    {
    }
}
