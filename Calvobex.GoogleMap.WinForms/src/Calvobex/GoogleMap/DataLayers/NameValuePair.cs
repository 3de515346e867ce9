/*
 * Holds a mutable name and value string pair. The constructor starts both as empty strings rather
 * than null, but the setters accept null.
 */
using System.Diagnostics;
 
namespace Calvobex.GoogleMap.DataLayers
{
    public class NameValuePair
    {
        public NameValuePair()
        {
            Name = string.Empty;
            Value = string.Empty;
        }
 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name;
        public string Name { get => _Name; set => _Name = value; }
 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Value;
        public string Value { get => _Value; set => _Value = value; }
    }
}
