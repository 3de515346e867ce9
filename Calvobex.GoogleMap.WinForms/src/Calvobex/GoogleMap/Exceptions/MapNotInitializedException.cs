/*
 * Exception with a fixed message saying the map has not been initialized yet.
 */
using System;

namespace Calvobex.GoogleMap.Exceptions;

public class MapNotInitializedException : Exception
{
	public MapNotInitializedException()
		: base("Map has not been initialized yet.")
	{
	}
}
