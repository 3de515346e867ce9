/*
 * Turns type references into runtime Type objects by name lookup and converts Type arrays into
 * handle arrays. The static constructor registers an assembly-resolve handler that answers only
 * for the assembly defining djppe. It also records this assembly's manifest module and that
 * module's handle.
 */
using System;
using System.Reflection;

internal sealed partial class TypeResolver
{
	static TypeResolver()
	{
		AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(TypeResolver.OnAssemblyResolve);
		TypeResolver.module = typeof(TypeResolver).Assembly.ManifestModule;
		TypeResolver.moduleHandle = TypeResolver.module.ModuleHandle;
	}

	internal static Type Resolve(TypeReference reference)
	{
		// Tries the assembly-qualified name first, then the bare name; only a type named
		// "<Module>" may come back null, and every other miss throws.
		Type type = Type.GetType(reference.FullName);
		if (type == null)
		{
			type = Type.GetType(reference.Name);
			if (type == null && reference.Name != "<Module>")
			{
				throw new InvalidOperationException(string.Format("babel e9 {0}", reference.FullName));
			}
		}
		return type;
	}

	internal static Type[] Resolve(TypeReference[] references, djpnw context = null)
	{
		Type[] types = new Type[references.Length];
		for (int i = 0; i < references.Length; i++)
		{
			types[i] = TypeResolver.Resolve(references[i], context);
		}
		return types;
	}

	internal static RuntimeTypeHandle[] GetTypeHandles(Type[] types)
	{
		RuntimeTypeHandle[] handles = new RuntimeTypeHandle[types.Length];
		for (int i = 0; i < types.Length; i++)
		{
			handles[i] = types[i].TypeHandle;
		}
		return handles;
	}

	private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
	{
		Assembly assembly = typeof(djppe).Assembly;
		if (args.Name == assembly.FullName)
		{
			return assembly;
		}
		return null;
	}

	public TypeResolver()
	{
	}

	private static Module module;

	private static ModuleHandle moduleHandle;
}
