/// <summary>
/// Contracts for reading and writing blocks or chunks at a caller-held offset passed by ref, plus
/// copying state from an object and invoking on a target.
/// </summary>
internal interface IBlockCodec
{
    int BlockSize { get; }

    void ReadBlock(byte[] buffer, ref int offset);

    void WriteBlock(byte[] buffer, ref int offset);
}

internal interface IBlockReader
{
    void ReadChunk(byte[] buffer, ref int offset);
}

internal interface IBlockWriter
{
    void WriteChunk(byte[] buffer, ref int offset);
}

internal interface ICopyable
{
    void CopyFrom(object obj);
}

internal interface IInvoker
{
    object Invoke(object target, object[] args);
}
