/*
 * Parameterless exception whose fixed message says the map is not initialized.
 */
using System;

namespace Calvobex.GoogleMap.Exceptions
{
    public class MapNotInitializedException : Exception
    {
        public MapNotInitializedException()
            : base("Google map is not initialized !!")
        { 
        }
    }
}
