using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Applications.SciencesAppsShared.ShellWpf.Common.TestAdapter
{
    /// <summary>
    /// Starts the remote test adapter of an application when its assemblies stand beside the program.
    /// </summary>
    public static class TestAdapterUtils
    {
        /// <summary>
        /// Loads the test adapter loader and creates its adapter for the bootstrapper, serving on the given port.
        /// </summary>
        /// <returns>The adapter, which is disposed at shutdown, or null when either assembly is missing.</returns>
        public static IDisposable CreateTestAdapterWhenAvailable(string testAdapterLoaderAssemblyPath, string testAdapterAssemblyPath,
            object bootstrapper, int remoteServicePort)
        {
            if (!File.Exists(testAdapterLoaderAssemblyPath) || !File.Exists(testAdapterAssemblyPath))
            {
                return null;
            }

            // The loader's adapter takes the adapter assembly, the bootstrapper and the port.
            var adapterType = Assembly.LoadFrom(testAdapterLoaderAssemblyPath).GetExportedTypes()
                .First(type => typeof(IDisposable).IsAssignableFrom(type) && !type.IsAbstract);
            return (IDisposable)Activator.CreateInstance(adapterType, testAdapterAssemblyPath, bootstrapper, remoteServicePort);
        }
    }
}
