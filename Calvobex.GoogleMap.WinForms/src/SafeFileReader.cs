/*
 * Opens an existing file and returns its whole contents as bytes, turning failures into null
 * instead of exceptions; callers create it, call ReadAllBytes, then Close.
 */
using System.IO;
internal class SafeFileReader
{
	private readonly FileStream stream;
	private readonly BinaryReader reader;
	private readonly bool isOpen;
	internal SafeFileReader(string fle)
	{
		try
		{
			if (File.Exists(fle))
			{
				isOpen = true;
				stream = new FileStream(fle, FileMode.Open);
				reader = new BinaryReader(stream);
			}
			else
			{
				isOpen = false;
				reader = null;
				stream = null;
			}
		}
		catch
		{
			isOpen = false;
		}
	}
	internal byte[] ReadAllBytes()
	{
		// A missing file, a failed open or an empty file all give null, not an empty array.
		if (!isOpen || reader == null || stream == null || stream.Length <= 0)
		{
			return null;
		}
		byte[] result;
		try
		{
			result = reader.ReadBytes((int)stream.Length);
		}
		catch
		{
			result = null;
		}
		return result;
	}
	internal void Close()
	{
		if (!isOpen)
		{
			return;
		}
		if (reader != null)
		{
			reader.Close();
			reader.Dispose();
		}
		if (stream != null)
		{
			stream.Close();
			stream.Dispose();
		}
	}
}
