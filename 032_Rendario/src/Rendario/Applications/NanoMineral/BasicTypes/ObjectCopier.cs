/*
 * Reflection helpers that read and write instance properties, public and non-public, by name.
 * CopyAllPropertiesTo copies values between objects. GetObjectProperties snapshots an object's
 * readable properties into a dictionary, which CreateLogMessageFromProperties turns into
 * multi-line text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public static class ObjectCopier
    {
        /// <summary>
        /// Properties are looked up on the runtime types of src and dest, not on T and U, and are
        /// matched by name only. A source property is skipped when it has no getter, or when dest
        /// has no same-named property with a setter; that setter may be private.
        /// </summary>
        public static void CopyAllPropertiesTo<T, U>(this T src, U dest) where U: T
        {
            var destProperties = dest.GetType()
                                     .GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                                     .ToDictionary(p => p.Name, p => p);

            foreach (var sourceProperty in src.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).ToList())
            {
                var getter = sourceProperty.GetMethod;

                if(getter == null) continue;

                if(destProperties.TryGetValue(sourceProperty.Name, out var destinationProperty) == false) continue;

                var setter = destinationProperty.SetMethod;
                if(setter == null) continue;

                setter.Invoke(dest, new[] {getter.Invoke(src, null)});
            }
        }

        /// <summary>
        /// With the flag set, a property whose getter throws is left out of the result and the
        /// exception does not propagate.
        /// </summary>
        public static Dictionary<string, object> GetObjectProperties(object o, bool silentlySwallowExceptionsOnProperties = false)
        {
            var dictionary = new Dictionary<string, object>();

            foreach(var p in o.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).ToList())
            {
                var getter = p.GetMethod;

                if(getter == null) continue;

                try
                {
                    var value = getter.Invoke(o, null);

                    dictionary[p.Name] = value;
                }

// ReSharper disable once CatchAllClause
                catch(Exception)
                {
                    if(silentlySwallowExceptionsOnProperties == false) throw;
                }
            }

            return dictionary;
        }

        public static string CreateLogMessageFromProperties(Dictionary<string, object> properties)
        {
            var sb=new StringBuilder(1024);

            foreach(var p in properties)
            {
                // Each entry becomes a line such as "[Width]: 12" that ends in CRLF.
                sb.Append($"[{p.Key}]: {p.Value}\r\n");
            }

            return sb.ToString();
        }
    }
}
