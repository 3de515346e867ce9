using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// A file sent in a multipart upload: field name, file name, content type and its stream.
    /// </summary>
    public class UploadFile
    {
        public string Name;
        public string Filename;
        public string ContentType = "application/octet-stream";
        public System.IO.Stream Stream;
    }
}
