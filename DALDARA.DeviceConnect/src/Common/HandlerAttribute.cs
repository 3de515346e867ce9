using System;

namespace DALDARA.DeviceConnect.Common
{
	/// <summary>
	/// Parent class for custom attributes used to discover class implementations
	/// implementing a known handler interface at runtime in the current appdomain
	/// </summary>
	public abstract class HandlerAttribute : Attribute
	{
		/// <summary>
		/// Base ctor
		/// </summary>
		/// <param name="handlerType">The interface that the attributed class must implement</param>
		public HandlerAttribute(Type handlerType)
		{
			// The type is stored as given, with no check that it implements the expected
			// interface.
			this.HandlerType = handlerType;
		}

		/// <summary>
		/// The handler operation
		/// </summary>
		public Type HandlerType { get; }
	}

	/// <summary>
	/// Identifies classes that implement IDeviceDetector
	/// </summary>
	public class DetectorAttribute : HandlerAttribute
	{
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="handlerType"></param>
		public DetectorAttribute(Type handlerType) : base(handlerType) { }
	}

	/// <summary>
	/// Identifies a class that implements IChannelFactory
	/// </summary>
	public class FactoryAttribute : HandlerAttribute
	{
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="handlerType">The class that implements IChannelFactory</param>
		public FactoryAttribute(Type handlerType) : base(handlerType) { }
	}

	/// <summary>
	/// Identifies a class that implements IChannelDiscoverer
	/// </summary>
	public class DiscovererAttribute : HandlerAttribute
	{
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="handlerType">The class that implements IChannelDiscoverer</param>
		public DiscovererAttribute(Type handlerType) : base(handlerType) { }
	}
}
