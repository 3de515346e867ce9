/*
 * Pairs each AppType value with an internal, short and long display name through three fixed
 * instances; the private constructor keeps these the only ones, and Get looks one up by its type.
 */
using System;
using System.Linq;

namespace DALDARA.EBR.Localization.Static
{
	public class AppTypeWithName
	{
		public AppType Type { get; }
		public string InternalName { get; }
		public string ShortName { get; }
		public string LongName { get; }

		private AppTypeWithName(AppType type, string internalName, string shortName, string longName)
		{
			Type = type;
			InternalName = internalName;
			ShortName = shortName;
			LongName = longName;
		}

		public static readonly AppTypeWithName EBR = new AppTypeWithName(AppType.EBR, "EBR", "EBR", "Electronic Blast Report");

		public static readonly AppTypeWithName EDet = new AppTypeWithName(AppType.EDet, "EDet", "E*Star Programmer", "E*Star Programmer");

		public static readonly AppTypeWithName Profiler = new AppTypeWithName(AppType.Profiler, "Profiler", "SpotOn", "SpotOn");

		public static AppTypeWithName Get(AppType type)
		{
			var items = new[] { EBR, EDet, Profiler };
			// Single throws if no instance has the type, so a new AppType value needs an instance
			// added to this array.
			return items.Single(x => x.Type == type);
		}
	}
}
