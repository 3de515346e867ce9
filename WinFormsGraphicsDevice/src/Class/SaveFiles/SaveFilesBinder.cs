using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    /// <summary>
    /// Lets BinaryFormatter make only the types a saved design or a server terrain holds: the
    /// program's own, XNA vectors and colours, lists, arrays and plain values. A file that names any
    /// other type is refused before that type is made.
    /// </summary>
    public class SaveFilesBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Assemblies are matched by simple name, as BinaryFormatter does by default.
            Type type = Type.GetType(typeName + ", " + assemblyName, name => Assembly.Load(name.Name), null, true);
            if (!allowed(type))
                throw new SerializationException("A saved design does not hold " + type.FullName);
            return type;
        }

        private static bool allowed(Type type)
        {
            if (type.IsArray)
                return allowed(type.GetElementType());
            if (type.IsGenericType)
                return type.GetGenericTypeDefinition() == typeof(List<>) && type.GetGenericArguments().All(allowed);
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) || type == typeof(Vector3) || type == typeof(Color)
                || type.Assembly == typeof(SaveFilesBinder).Assembly;
        }
    }
}
