/*
 * Reflection binder that selects fields, methods and properties by exact type equality, returning
 * the first candidate that matches or null. An optional return type and generic-argument list, set
 * at construction, filter methods. With generic arguments, only generic definitions of equal arity
 * are kept and are closed over those arguments. Without them, only non-generic methods are kept.
 * MapCode maps fixed input codes to paired values and gives -1 otherwise.
 */
using System;
using System.Globalization;
using System.Reflection;

internal sealed class GenericMethodBinder : Binder
{
	public GenericMethodBinder()
	{
	}

	public GenericMethodBinder(Type returnType)
	{
		this.returnType = returnType;
	}

	public GenericMethodBinder(Type returnType, Type[] genericArguments)
	{
		this.returnType = returnType;
		this.genericArguments = genericArguments;
		// Null and empty arrays both mean no generic arguments, so only non-generic methods are
		// then accepted.
		this.hasGenericArguments = (genericArguments != null && genericArguments.Length != 0);
	}

	public override FieldInfo BindToField(BindingFlags bindingAttr, FieldInfo[] match, object value, CultureInfo culture)
	{
		FieldInfo[] fields = match;
		for (int i = 0; i < fields.Length; i++)
		{
			FieldInfo fieldInfo = fields[i];
			// Requires an exact runtime type match, so a field typed as a base class or interface
			// of value is not chosen.
			if (fieldInfo.FieldType.Equals(value.GetType()))
			{
				return fieldInfo;
			}
		}
		return null;
	}

	public override MethodBase BindToMethod(BindingFlags bindingAttr, MethodBase[] match, ref object[] args, ParameterModifier[] modifiers, CultureInfo culture, string[] names, out object state)
	{
		state = null;
		MethodBase[] methods = match;
		for (int i = 0; i < methods.Length; i++)
		{
			MethodBase methodBase = methods[i];
			// Skips a candidate whose generic-definition status disagrees with whether this binder
			// holds generic arguments.
			if (this.hasGenericArguments != methodBase.IsGenericMethodDefinition)
			{
				continue;
			}
			ParameterInfo[] parameters = methodBase.GetParameters();
			if (this.ParametersMatch(parameters, args))
			{
				return methodBase;
			}
		}
		return null;
	}

	public override object ChangeType(object value, Type type, CultureInfo culture)
	{
		object result;
		try
		{
			// Only InvalidCastException becomes null; format or overflow failures from
			// Convert.ChangeType still propagate.
			result = Convert.ChangeType(value, type);
		}
		catch (InvalidCastException)
		{
			result = null;
		}
		return result;
	}

	public override void ReorderArgumentArray(ref object[] args, object state)
	{
	}

	public override MethodBase SelectMethod(BindingFlags bindingAttr, MethodBase[] match, Type[] types, ParameterModifier[] modifiers)
	{
		MethodBase result = null;
		for (int i = 0; i < match.Length; i++)
		{
			MethodBase methodBase = match[i];
			if (this.hasGenericArguments != methodBase.IsGenericMethodDefinition)
			{
				continue;
			}
			// Arity must equal the supplied count; for example, a definition with two type
			// parameters is dropped when one argument is given.
			if (this.hasGenericArguments && methodBase.GetGenericArguments().Length != this.genericArguments.Length)
			{
				continue;
			}
			if (methodBase is MethodInfo)
			{
				MethodInfo methodInfo = (MethodInfo)methodBase;
				if (this.hasGenericArguments)
				{
					try
					{
						// Closing over the arguments throws when constraints fail, and that
						// candidate is then skipped. Later checks see the closed method's
						// substituted return and parameter types.
						methodBase = (methodInfo = methodInfo.MakeGenericMethod(this.genericArguments));
					}
					catch (Exception)
					{
						continue;
					}
				}
				// Constructors are not MethodInfo, so they bypass the return-type check.
				if (this.returnType != null && !methodInfo.ReturnType.Equals(this.returnType))
				{
					continue;
				}
			}
			if (ParametersMatch(methodBase.GetParameters(), types))
			{
				result = methodBase;
				break;
			}
		}
		return result;
	}

	public override PropertyInfo SelectProperty(BindingFlags bindingAttr, PropertyInfo[] match, Type returnType, Type[] indexes, ParameterModifier[] modifiers)
	{
		PropertyInfo[] properties = match;
		for (int i = 0; i < properties.Length; i++)
		{
			PropertyInfo propertyInfo = properties[i];
			if (propertyInfo.PropertyType.Equals(returnType) && ParametersMatch(propertyInfo.GetIndexParameters(), indexes))
			{
				return propertyInfo;
			}
		}
		return null;
	}

	private bool HasMatchingGenericArity(MethodBase method)
	{
		return method.GetGenericArguments().Length == this.genericArguments.Length;
	}

	private bool ParametersMatch(ParameterInfo[] parameters, object[] args)
	{
		bool result;
		if (parameters.Length != args.Length)
		{
			result = false;
		}
		else
		{
			for (int i = 0; i < parameters.Length; i++)
			{
				// Compares each argument's runtime type exactly, so an int argument does not match
				// a long or object parameter.
				if (!parameters[i].ParameterType.Equals(args[i].GetType()))
				{
					return false;
				}
			}
			result = true;
		}
		return result;
	}

	private static bool ParametersMatch(ParameterInfo[] parameters, Type[] types)
	{
		bool result;
		if (parameters.Length != types.Length)
		{
			result = false;
		}
		else
		{
			for (int i = 0; i < parameters.Length; i++)
			{
				if (!parameters[i].ParameterType.Equals(types[i]))
				{
					return false;
				}
			}
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Fixed code table; any code not listed, like 29, yields -1.
	/// </summary>
	internal static int MapCode(int code)
	{
		switch (code)
		{
		case 28:
			return -50;
		case 29:
			return -1;
		case 31:
			return -11;
		case 34:
			return -9;
		case 37:
			return -6;
		case 38:
			return -3;
		case 39:
			return -8;
		case 40:
			return -55;
		case 41:
			return -64;
		case 42:
			return -49;
		case 44:
			return -56;
		default:
			return -1;
		}
	}

	private Type returnType;

	private Type[] genericArguments;

	private bool hasGenericArguments;
}
