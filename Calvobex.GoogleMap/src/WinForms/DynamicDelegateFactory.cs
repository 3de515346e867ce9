/*
 * Builds, inside one run-only dynamic assembly made per instance, delegate types keyed by
 * signature and small factory objects that bind a DynamicMethod to a target. GetDelegateType
 * derives a string key from the return and parameter types, stores it on the caller's entry, and
 * reuses a type already defined under that key, defining a new MulticastDelegate subclass
 * otherwise. CreateDelegateFactory emits a class holding the method and delegate type, whose one
 * method calls DynamicMethod.CreateDelegate with the target it receives. Both share the one module
 * builder, so every type name defined there must differ.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;

namespace Calvobex.GoogleMap.WinForms
{
    /// <summary>
    /// Builds delegate types and delegate factories inside an in-memory dynamic assembly.
    /// </summary>
    internal sealed class DynamicDelegateFactory
    {
        private ModuleBuilder _moduleBuilder;
        private Hashtable _delegateTypes;
        public Module DynamicModule;

        public DynamicDelegateFactory()
        {
            _delegateTypes = new Hashtable();

            Guid assemblyGuid = Guid.NewGuid();
            string assemblyName = assemblyGuid.ToString();
            AssemblyName name = new AssemblyName(assemblyName);
            name.Version = new Version(1, 0, 0, 0);

            Type[] defineArguments = new Type[] { typeof(AssemblyName), typeof(AssemblyBuilderAccess) };
            // Looked up by reflection so either API works: the static AssemblyBuilder overload
            // where it exists, otherwise the AppDomain instance method; Invoke passes the current
            // domain, which is ignored when the method found is static.
            MethodInfo defineMethod = typeof(AssemblyBuilder).GetMethod("DefineDynamicAssembly", defineArguments);
            if (defineMethod == null)
            {
                defineMethod = typeof(AppDomain).GetMethod("DefineDynamicAssembly", defineArguments);
            }

            // Run access lets the generated types execute in memory without being saved.
            AssemblyBuilder assemblyBuilder = (AssemblyBuilder)defineMethod.Invoke(AppDomain.CurrentDomain, new object[] { name, AssemblyBuilderAccess.Run });

            _moduleBuilder = assemblyBuilder.DefineDynamicModule(assemblyName);
            Module[] modules = _moduleBuilder.Assembly.GetModules();
            DynamicModule = modules[0];
        }

        /// <summary>
        /// Returns the delegate type for the given signature, creating and caching it when needed.
        /// </summary>
        internal Type GetDelegateType(DelegateCacheEntry entry, DelegateSignature signature)
        {
            // The key is built once per entry and kept there, so later calls with the same entry
            // skip the string building and reuse it.
            if (entry.SignatureKey == null)
            {
                entry.SignatureKey = BuildSignatureKey(signature.ReturnType, signature.ParameterTypes);
            }

            // Hashtable yields null for a missing key, so null here means no type has been defined
            // for this signature yet.
            Type delegateType = (Type)_delegateTypes[entry.SignatureKey];
            if (delegateType != null)
            {
                return delegateType;
            }

            // The key also becomes the new type's name in the module, one type per distinct key.
            delegateType = DefineDelegateType(entry.SignatureKey, signature.ReturnType, signature.ParameterTypes);
            _delegateTypes[entry.SignatureKey] = delegateType;
            return delegateType;
        }

        /// <summary>
        /// Builds an object holding the dynamic method and the delegate type; its method of the same name
        /// creates a delegate bound to the target passed in.
        /// </summary>
        internal object CreateDelegateFactory(DynamicMethod method, Type delegateType)
        {
            Guid typeGuid = Guid.NewGuid();
            string typeName = typeGuid.ToString();
            // Every call defines a new type, so a fresh GUID string keeps each factory type's name
            // distinct.
            TypeBuilder typeBuilder = _moduleBuilder.DefineType(typeName, TypeAttributes.Public | TypeAttributes.Sealed | TypeAttributes.AutoClass, typeof(object));

            FieldBuilder methodField = typeBuilder.DefineField(typeName.Substring(0, 4), typeof(DynamicMethod), FieldAttributes.Private);
            FieldBuilder typeField = typeBuilder.DefineField(typeName.Substring(4, 4), typeof(Type), FieldAttributes.Private);

            ConstructorBuilder constructor = typeBuilder.DefineConstructor(MethodAttributes.Public | MethodAttributes.HideBySig, CallingConventions.Standard, new Type[] { typeof(DynamicMethod), typeof(Type) });
            ConstructorInfo objectConstructor = typeof(object).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null);

            // Constructor body: run object's constructor, then store argument 1 in the method
            // field and argument 2 in the type field.
            ILGenerator il = constructor.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, objectConstructor);
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Stfld, methodField);
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_2);
            il.Emit(OpCodes.Stfld, typeField);
            il.Emit(OpCodes.Ret);

            // The generated method takes the target object and returns
            // method.CreateDelegate(delegateType, target), loading the two fields and the target
            // in the order that overload expects.
            il = typeBuilder.DefineMethod(method.Name, MethodAttributes.Public | MethodAttributes.HideBySig, typeof(Delegate), new Type[] { typeof(object) }).GetILGenerator();
            MethodInfo createDelegate = typeof(DynamicMethod).GetMethod("CreateDelegate", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(Type), typeof(object) }, null);

            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, methodField);
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, typeField);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Callvirt, createDelegate);
            il.Emit(OpCodes.Ret);

            // CreateType finishes the type; the argument order must match the constructor's
            // (DynamicMethod, Type) parameters.
            return Activator.CreateInstance(typeBuilder.CreateType(), new object[] { method, delegateType });
        }

        private Type DefineDelegateType(string name, Type returnType, Type[] parameterTypes)
        {
            // A delegate type needs only this shape: a sealed MulticastDelegate subclass with an
            // (object, IntPtr) constructor and an Invoke.
            TypeBuilder typeBuilder = _moduleBuilder.DefineType(name, TypeAttributes.Public | TypeAttributes.Sealed | TypeAttributes.AutoClass, typeof(MulticastDelegate));

            // Runtime and Managed flags tell the CLR to supply the body, so no IL is emitted for
            // the constructor or Invoke.
            typeBuilder.DefineConstructor(MethodAttributes.Public | MethodAttributes.HideBySig | MethodAttributes.RTSpecialName, CallingConventions.Standard, new Type[] { typeof(object), typeof(IntPtr) })
                .SetImplementationFlags(MethodImplAttributes.Runtime | MethodImplAttributes.Managed);

            // A null return type gives a void Invoke, matching the empty return part of the key.
            typeBuilder.DefineMethod("Invoke", MethodAttributes.Public | MethodAttributes.HideBySig | MethodAttributes.NewSlot | MethodAttributes.Virtual, returnType, parameterTypes)
                .SetImplementationFlags(MethodImplAttributes.Runtime | MethodImplAttributes.Managed);

            return typeBuilder.CreateType();
        }

        private static string BuildSignatureKey(Type returnType, Type[] parameterTypes)
        {
            if (parameterTypes.Length == 0)
            {
                if (returnType == null)
                {
                    return "@";
                }
                // Same result the general path would give, without a StringBuilder.
                return returnType.FullName + "@";
            }

            StringBuilder key = new StringBuilder();
            key.Append(returnType == null ? string.Empty : returnType.FullName);
            key.Append("@");
            for (int i = 0; i < parameterTypes.Length; i++)
            {
                key.Append(parameterTypes[i].FullName);
            }
            return key.ToString();
        }
    }
}
