using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace PluginManager
{
    /// <summary>
    /// Finds plug-ins: the assemblies in a folder and the classes in them that implement a contract.
    /// </summary>
    public class PluginLoader
    {
        /// <summary>
        /// One instance of every public, concrete class with a parameterless constructor that
        /// implements T, from each .dll in the folder. A missing folder gives none; a file that is
        /// no .NET assembly is skipped.
        /// </summary>
        public IEnumerable<T> LoadAllOfType<T>(string pluginPath)
        {
            var plugins = new List<T>();
            if (!Directory.Exists(pluginPath))
            {
                return plugins;
            }

            foreach (string file in Directory.GetFiles(pluginPath, "*.dll"))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(file);
                }
                catch (BadImageFormatException)
                {
                    continue;
                }

                foreach (Type type in GetLoadableTypes(assembly))
                {
                    if (typeof(T).IsAssignableFrom(type) && type.IsPublic && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                    {
                        plugins.Add((T)Activator.CreateInstance(type));
                    }
                }
            }

            return plugins;
        }

        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(type => type != null);
            }
        }
    }
}
