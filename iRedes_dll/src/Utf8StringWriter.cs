/*
 * StringWriter that reports UTF-8, so XML written through it declares utf-8 instead of utf-16.
 */
using System.IO;
using System.Text;

namespace iRedes_dll
{
    public class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding => Encoding.UTF8;
    }
}
