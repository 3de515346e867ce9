/*
 * Exception whose fixed message says data features are not supported in web-mode rendering.
 */
using System;

namespace Calvobex.GoogleMap.Exceptions
{
    public class DataNotSupportedException : Exception
    {
        public DataNotSupportedException()
            : base("Data feature is not supported in web mode rendering so far !!")
        {
        } 
    }
}
