/*
 * Opens a file for binary writing and reports write failures as false instead of throwing; callers
 * create it, write bytes or ranges, then Close.
 */
using System.IO;
internal class SafeFileWriter
{
	private readonly FileStream stream;
	private readonly BinaryWriter writer;
	private readonly bool isOpen;
	internal SafeFileWriter(string file, bool append = false)
	{
		try
		{
			// Without append, Create truncates an existing file and Append creates a missing one
			// empty, so both cases start from an empty file.
			stream = append
				? new FileStream(file, FileMode.Append)
				: new FileStream(file, File.Exists(file) ? FileMode.Create : FileMode.Append);
			isOpen = true;
			writer = new BinaryWriter(stream);
		}
		catch
		{
			isOpen = false;
		}
	}
	internal bool WriteBytes(byte[] data)
	{
		if (!isOpen || writer == null)
		{
			return false;
		}
		try
		{
			writer.Write(data);
		}
		catch
		{
			return false;
		}
		return true;
	}
	internal bool WriteRange(byte[] data, int index, int count)
	{
		if (!isOpen || writer == null)
		{
			return false;
		}
		try
		{
			writer.Write(data, index, count);
		}
		catch
		{
			return false;
		}
		return true;
	}
	internal void Close()
	{
		if (!isOpen)
		{
			return;
		}
		if (writer != null)
		{
			writer.Close();
			writer.Dispose();
		}
		if (stream != null)
		{
			stream.Close();
			stream.Dispose();
		}
	}
}
