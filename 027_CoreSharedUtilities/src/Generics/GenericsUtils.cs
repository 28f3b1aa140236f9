/*
 * Reflection helpers that find async methods returning void in an assembly, list an assembly's
 * types even when some fail to load, test a method for an attribute, and detect a property that
 * redeclares a base property with another type. GetAsyncVoidMethods builds on GetLoadableTypes and
 * HasAttribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Core.Shared.Utilities.Generics
{
    public static class GenericsUtils
    {
        /// <summary>
        /// DeclaredOnly lists each method once, under the type that declares it, and not again
        /// under every derived type.
        /// </summary>
        public static IEnumerable<MethodInfo> GetAsyncVoidMethods(this Assembly assembly) =>
            assembly.GetLoadableTypes()
                .SelectMany(type =>
                    type.GetMethods(BindingFlags.DeclaredOnly |
                                    BindingFlags.Instance |
                                    BindingFlags.NonPublic |
                                    BindingFlags.Public |
                                    BindingFlags.Static))
                .Where(method => method.HasAttribute<System.Runtime.CompilerServices.AsyncStateMachineAttribute>())
                .Where(method => method.ReturnType == typeof(void));

        public static IEnumerable<Type> GetLoadableTypes(this Assembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }

            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                // The exception's Types array holds null wherever a type failed to load, so only
                // the loaded types are returned.
                return exception.Types.Where(t => t != null);
            }
        }

        public static bool HasAttribute<TAttribute>(this MethodInfo method)
            where TAttribute : Attribute =>
            method.GetCustomAttributes(typeof(TAttribute), false).Any();

        public static bool IsHidingMember(PropertyInfo propertyInfo)
        {
            if (propertyInfo == null)
            {
                return false;
            }

            // Only the direct base type is searched by name; a base property with the same name
            // and the same type gives false.
            PropertyInfo basePropertyInfo = propertyInfo.DeclaringType?.BaseType?.GetProperty(propertyInfo.Name);
            if (basePropertyInfo == null)
            {
                return false;
            }

            return basePropertyInfo.PropertyType != propertyInfo.PropertyType;
        }
    }
}
