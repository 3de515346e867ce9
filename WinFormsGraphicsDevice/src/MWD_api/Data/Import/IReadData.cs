/*
 * Readers link through Next; each names its file type, and ReadFile returns a flag, text and
 * object for a path.
 */
using System;

namespace WinFormsGraphicsDevice.MWD_api.Data.Import
{
    public interface IReadData
    {
        IReadData Next { get; set; }
        AReadData.TypeOfFile MyType { get; }
        Tuple<bool, string, object> ReadFile(string path);
    }
}
