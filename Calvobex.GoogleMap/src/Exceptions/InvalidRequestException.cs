/*
 * Parameterless exception carrying a fixed invalid-request message.
 */
using System;

namespace Calvobex.GoogleMap.Exceptions
{
    public class InvalidRequestException : Exception
    {
        public InvalidRequestException()
            : base("Request is invalid !!")
        {
        } 
    }
}
