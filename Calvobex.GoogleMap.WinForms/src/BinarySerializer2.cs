using System;

/// <summary>
/// 序列化和反序列化方法.
/// </summary>
internal partial class BinarySerializer2
{
    /// <summary>
    /// 将二进制数组序列化并且写入到目标数组
    /// </summary>
    /// <param name="source">源数组</param>
    /// <param name="dest">目标数组</param>
    /// <param name="index">目标数组中的索引</param>
    internal static void WriteRawBytes(byte[] source, byte[] dest, ref int index)
    {
        // The count comes from source.Length and index advances once per byte. If dest is too
        // short, an IndexOutOfRangeException is thrown after the bytes that fit are already
        // written and index has moved past them.
        for (int i = 0; i < source.Length; i++) dest[index++] = source[i];
    }

    /// <summary>
    /// 将一个表示布尔型的数字序列化并且写入到目标数组
    /// </summary>
    /// <param name="data">一个表示布尔型的数字</param>
    /// <param name="dest">目标数组</param>
    /// <param name="index">目标数组中的索引</param>
    internal static void WriteBool(bool data, byte[] dest, ref int index)
    {
        // BitConverter writes a bool as one byte, 1 or 0.
        WriteRawBytes(BitConverter.GetBytes(data), dest, ref index);
    }

    /// <summary>
    /// 将一个表示单字节整形的数字序列化并且写入到目标数组
    /// </summary>
    /// <param name="data">一个表示单字节整形的数字</param>
    /// <param name="dest">目标数组</param>
    /// <param name="index">目标数组中的索引</param>
    internal static void WriteByte(byte data, byte[] dest, ref int index)
    {
        dest[index++] = data;
    }

    /// <summary>
    /// 将一个表示双字节整形的数字序列化并且写入到目标数组
    /// </summary>
    /// <param name="data">一个表示双字节整形的数字</param>
    /// <param name="dest">目标数组</param>
    /// <param name="index">目标数组中的索引</param>
    internal static void WriteInt16(short data, byte[] dest, ref int index)
    {
        // BitConverter uses the machine's byte order, so the reader must run with the same order
        // for the value to round-trip.
        WriteRawBytes(BitConverter.GetBytes(data), dest, ref index);
    }
    /// <summary>
    /// 将一个表示双字节整形的数字序列化并且写入到目标数组
    /// </summary>
    /// <param name="data">一个表示双字节整形的数字</param>
    /// <param name="dest">目标数组</param>
    /// <param name="index">目标数组中的索引</param>
    internal static void WriteUInt16(ushort data, byte[] dest, ref int index)
    {
        WriteRawBytes(BitConverter.GetBytes(data), dest, ref index);
    }
    /// <summary>
    /// 将一个表示四字节整形的数字序列化并且写入到目标数组
    /// </summary>
    /// <param name="data">一个表示四字节整形的数字</param>
    /// <param name="dest">目标数组</param>
    /// <param name="index">目标数组中的索引</param>
    internal static void WriteInt32(int data, byte[] dest, ref int index)
    {
        WriteRawBytes(BitConverter.GetBytes(data), dest, ref index);
    }

    /// <summary>
    /// 将一个表示八字节整形的数字序列化并且写入到目标数组
    /// </summary>
    /// <param name="data">一个表示八字节整形的数字</param>
    /// <param name="dest">目标数组</param>
    /// <param name="index">目标数组中的索引</param>
    internal static void WriteInt64(long data, byte[] dest, ref int index)
    {
        WriteRawBytes(BitConverter.GetBytes(data), dest, ref index);
    }

    /// <summary>
    /// 将一个表示单精度浮点数字序列化并且写入到目标数组
    /// </summary>
    /// <param name="data">一个表示单精度浮点数字</param>
    /// <param name="dest">目标数组</param>
    /// <param name="index">目标数组中的索引</param>
    internal static void WriteSingle(float data, byte[] dest, ref int index)
    {
        WriteRawBytes(BitConverter.GetBytes(data), dest, ref index);
    }

    /// <summary>
    /// 将一个单精度浮点数按大端字节序并且将指数置于首字节后写入到目标数组
    /// </summary>
    /// <param name="data">一个表示单精度浮点数字</param>
    /// <param name="dest">目标数组</param>
    /// <param name="index">目标数组中的索引</param>
    internal static void WriteSingleBits(float data, byte[] dest, ref int index)
    {
        // The start position is kept so the four bytes just written can be rearranged in place
        // after index has moved on.
        int start = index;
        byte temp = 0, sign = 0, exponentBit = 0;

        //以标准方式存储.
        WriteRawBytes(BitConverter.GetBytes(data), dest, ref index);

        //倒序为大端字节序.
        temp = dest[start];
        // The two swaps reverse the four bytes. On a little-endian machine this gives big-endian
        // order, with the sign bit and the high seven exponent bits in the first byte.
        dest[start] = dest[start + 3];
        dest[start + 3] = temp;
        temp = dest[start + 1];
        dest[start + 1] = dest[start + 2];
        dest[start + 2] = temp;

        //符号位与指数最低位交换位置, 使首字节为完整的指数.
        sign = (byte)(dest[start] & 0x80);
        // The top bit of the second byte is the lowest exponent bit.
        exponentBit = (byte)(dest[start + 1] & 0x80);
        // Shifting left drops the sign and moves the low exponent bit in, so the first byte holds
        // the whole 8-bit exponent. For 1.0f, big-endian 3F 80 00 00 becomes 7F 00 00 00, and 0x7F
        // is exponent 127.
        dest[start] = (byte)(dest[start] << 1 | exponentBit >> 7);
        // The sign takes the freed top bit of the second byte. For -1.0f, BF 80 00 00 becomes 7F
        // 80 00 00.
        dest[start + 1] = (byte)(dest[start + 1] & 0x7F | sign);
    }

    /// <summary>
    /// 将一个表示双精度浮点数字序列化并且写入到目标数组
    /// </summary>
    /// <param name="data">一个表示双精度浮点数字</param>
    /// <param name="dest">目标数组</param>
    /// <param name="index">目标数组中的索引</param>
    internal static void WriteDouble(double data, byte[] dest, ref int index)
    {
        WriteRawBytes(BitConverter.GetBytes(data), dest, ref index);
    }

    /// <summary>
    /// 将一个日期时间信息序列化化并且写入到目标数组
    /// </summary>
    /// <param name="data">一个日期时间信息</param>
    /// <param name="dest">目标数组</param>
    /// <param name="index">目标数组中的索引</param>
    internal static void WriteDateTime(DateTime data, byte[] dest, ref int index)
    {
        // Only Ticks is stored, so DateTimeKind is not kept. The value is read back with Kind
        // Unspecified.
        WriteInt64(data.Ticks, dest, ref index);
    }

    /// <summary>
    /// 将指定数量的随机填充字节写入到目标数组
    /// </summary>
    /// <param name="count">填充字节的数量</param>
    /// <param name="dest">目标数组</param>
    /// <param name="index">目标数组中的索引</param>
    internal static void WriteRandomPadding(int count, byte[] dest, ref int index)
    {
        // A new Random is created on each call. The bytes only fill space and are not meant to be
        // read back.
        Random random = new Random();
        for (int i = 0; i < count; i++)
        {
            // The upper bound of Next is exclusive, so each byte falls in 0..255. A count of zero
            // or less writes nothing and leaves index unchanged.
            WriteByte((byte)random.Next(0, 256), dest, ref index);
        }
    }

    /// <summary>
    /// 计算一个字符串序列化后所需的字节数
    /// </summary>
    /// <param name="data">一个表示字符串的数据</param>
    /// <returns>序列化后的字节数</returns>
    internal static int GetStringSize(string data)
    {
        // The size is a 4-byte length prefix plus the UTF-8 byte count, not the character count.
        // For example, "地图" is 6 UTF-8 bytes, giving 10. A null string throws
        // ArgumentNullException from GetBytes.
        int size = (Int32)(4 + System.Text.Encoding.UTF8.GetBytes(data).Length);
        return size;
    }

    /// <summary>
    /// 将一个指定长度的字节数组反序列化并且写入到目标数组
    /// </summary>
    /// <param name="source">源数组</param>
    /// <param name="index">源数组中的索引</param>
    /// <param name="dest">目标数组</param>
    internal static void ReadRawBytes(byte[] source, ref int index, byte[] dest)
    {
        // The length of dest sets how many bytes are read. A zero-length dest reads nothing and
        // leaves index unchanged.
        for (int i = 0; i < dest.Length; i++)
        {
            dest[i] = source[index++];
        }
    }

    /// <summary>
    /// 将一个点二进制数组转换成布尔型
    /// </summary>
    /// <param name="source">源数组</param>
    /// <param name="index">源数组中的索引</param>
    /// <returns>布尔型</returns>
    internal static bool ReadBool(byte[] source, ref int index)
    {
        byte[] buffer = new byte[1];
        bool result;
        ReadRawBytes(source, ref index, buffer);
        // ToBoolean returns true for any nonzero byte, not only 1.
        result = BitConverter.ToBoolean(buffer, 0);
        return result;
    }

    /// <summary>
    /// 将一个表示单字节整形的字节数组反序列化
    /// </summary>
    /// <param name="source">源数组</param>
    /// <param name="index">源数组中的索引</param>
    /// <returns>一个表示单字节整形的数字</returns>
    internal static byte ReadByte(byte[] source, ref int index)
    {
        byte value = 0, result = 0;
        // Index advances by one even though the value is only copied.
        value = source[index++];
        return (result = value);
    }

    /// <summary>
    /// 将一个表示双字节整形的字节数组反序列化
    /// </summary>
    /// <param name="source">源数组</param>
    /// <param name="index">源数组中的索引</param>
    /// <returns>一个表示双字节整形的数字</returns>
    internal static Int16 ReadInt16(byte[] source, ref int index)
    {
        byte[] buffer = new byte[2];
        Int16 result = 0;
        ReadRawBytes(source, ref index, buffer);
        result = BitConverter.ToInt16(buffer, 0);
        return (result);
    }
    /// <summary>
    /// 将一个表示双字节整形的字节数组反序列化
    /// </summary>
    /// <param name="source">源数组</param>
    /// <param name="index">源数组中的索引</param>
    /// <returns>一个表示双字节整形的数字</returns>
    internal static UInt16 ReadUInt16(byte[] source, ref int index)
    {
        byte[] buffer = new byte[2];
        UInt16 result = 0;
        ReadRawBytes(source, ref index, buffer);
        result = BitConverter.ToUInt16(buffer, 0);
        return (result);
    }

    /// <summary>
    /// 将一个表示八字节的字节数组数字反序列化
    /// </summary>
    /// <param name="source">源数组</param>
    /// <param name="index">源数组中的索引</param>
    /// <returns>一个表示八字节整形的数字</returns>
    internal static Int64 ReadInt64(byte[] source, ref int index)
    {
        byte[] buffer = new byte[8];
        Int64 result = 0;
        ReadRawBytes(source, ref index, buffer);
        result = BitConverter.ToInt64(buffer, 0);
        return (result);
    }

    /// <summary>
    /// 将一个表示八字节的字节数组数字反序列化
    /// </summary>
    /// <param name="source">源数组</param>
    /// <param name="index">源数组中的索引</param>
    /// <returns>一个表示八字节无符号整形的数字</returns>
    internal static UInt64 ReadUInt64(byte[] source, ref int index)
    {
        byte[] buffer = new byte[8];
        UInt64 result = 0;
        ReadRawBytes(source, ref index, buffer);
        result = BitConverter.ToUInt64(buffer, 0);
        return (result);
    }

    /// <summary>
    /// 将一个表示单精度浮点数的字节数组数字反序列化
    /// </summary>
    /// <param name="source">源数组</param>
    /// <param name="index">源数组中的索引</param>
    /// <returns>一个表示单精度浮点数字</returns>
    internal static Single ReadSingle(byte[] source, ref int index)
    {
        byte[] buffer = new byte[4];
        Single result = 0F;
        ReadRawBytes(source, ref index, buffer);
        result = BitConverter.ToSingle(buffer, 0);
        return (result);
    }

    /// <summary>
    /// 将一个按大端字节序并且指数位于首字节的单精度浮点数反序列化
    /// </summary>
    /// <param name="source">源数组</param>
    /// <param name="index">源数组中的索引</param>
    /// <returns>一个表示单精度浮点数字</returns>
    internal static float ReadSingleBits(byte[] source, ref int index)
    {
        byte[] buffer = new byte[4];
        byte sign = 0, exponentBit = 0;
        float result = 0F;

        //倒序为小端字节序.
        buffer[0] = source[index + 3];
        buffer[1] = source[index + 2];
        buffer[2] = source[index + 1];
        buffer[3] = source[index];

        //还原符号位与指数最低位.
        sign = (byte)(source[index + 1] & 0x80);
        // The lowest bit of the stored first byte is the exponent's low bit that WriteSingleBits
        // shifted in.
        exponentBit = (byte)(source[index] & 0x01);
        // The low exponent bit goes back to the top of the third little-endian byte, the
        // mantissa's high byte.
        buffer[2] = (byte)(buffer[2] & 0x7F | exponentBit << 7);
        // Shifting right restores the high seven exponent bits, and the sign from the second
        // stored byte goes back to the top bit. For 7F 00 00 00 this gives 00 00 80 3F, which is
        // 1.0f.
        buffer[3] = (byte)(buffer[3] >> 1 | sign);

        // The index advances by the four bytes consumed, matching what WriteSingleBits wrote.
        index += 4;
        result = BitConverter.ToSingle(buffer, 0);
        return result;
    }

    /// <summary>
    /// 将一个表示双精度浮点数的字节数组数字反序列化
    /// </summary>
    /// <param name="source">源数组</param>
    /// <param name="index">源数组中的索引</param>
    /// <returns>一个表示双精度浮点数字</returns>
    internal static double ReadDouble(byte[] source, ref int index)
    {
        byte[] buffer = new byte[8];
        double result = 0D;
        ReadRawBytes(source, ref index, buffer);
        result = BitConverter.ToDouble(buffer, 0);
        return (result);
    }

    /// <summary>
    /// 将一个表示八字节的字节数组数字反序列化
    /// </summary>
    /// <param name="source">源数组</param>
    /// <param name="index">源数组中的索引</param>
    /// <returns>一个日期时间信息</returns>
    internal static DateTime ReadDateTime(byte[] source, ref int index)
    {
        DateTime result = new DateTime();
        // The ticks must be within DateTime's range or the constructor throws
        // ArgumentOutOfRangeException.
        result = new DateTime(ReadInt64(source, ref index));
        return (result);
    }

    /// <summary>
    /// 将一个表示字符串的字节数组数字反序列化
    /// </summary>
    /// <param name="source">源数组</param>
    /// <param name="index">源数组中的索引</param>
    /// <returns>一个字符串</returns>
    internal static string ReadString(byte[] source, ref int index)
    {
        int length = 0x00;
        byte[] buffer = null;
        string result = string.Empty;
        length = ReadInt32(source, ref index);
        // The buffer is sized from the length just read. A length of zero yields an empty string,
        // and a negative length throws OverflowException.
        buffer = new byte[length];
        ReadRawBytes(source, ref index, buffer);
        // The bytes are decoded as UTF-8 to match GetStringSize, which counts the UTF-8 bytes
        // after the 4-byte prefix.
        result = (System.Text.Encoding.UTF8.GetString(buffer));
        return (result);
    }
}
