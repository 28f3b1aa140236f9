/*
 * Resolves assemblies the runtime cannot find by looking for a matching .dll in a fixed list of
 * directories. The constructor expands environment variables in each location once, then passes
 * the add and the matching remove of OnAssemblyResolve for the current AppDomain to Associate and
 * keeps the result on DisposeStack. Locations are searched in the order given, and the first file
 * that loads wins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Process
{
	public sealed class AssemblyResolver: DisposableObjectBase
	{
		#region Private Constants

		private const string DllExtension = ".dll"; 

		#endregion

		#region Private Properties

		private IList<string> SearchLocations { get; } = new List<string>();

		#endregion

		#region Constructor

		public AssemblyResolver(params string[] searchLocations)
		{
			Initialize(searchLocations);
		}

		public AssemblyResolver(IDisposeStack disposeStack, params string[] searchLocations)
			: base(disposeStack)
		{
			Initialize(searchLocations);
		}

		private void Initialize(IEnumerable<string> searchLocations)
		{
			foreach (string loc in searchLocations)
			{
				SearchLocations.Add(Environment.ExpandEnvironmentVariables(loc));
			}

			DisposeStack.Push(AppDomain.CurrentDomain.Associate(
				x => x.AssemblyResolve += OnAssemblyResolve,
				x => x.AssemblyResolve -= OnAssemblyResolve));
		}

		#endregion

		#region Event Handlers

		private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
		{
			// Keeps only the simple name before the first comma, e.g. "Foo.Bar, Culture=neutral"
			// becomes "Foo.Bar", which then gets ".dll" appended because ".Bar" is not that
			// extension.
			string assemblyName = args.Name.Split(',')[0];

			foreach (string location in SearchLocations)
            {
				string assemblyPath = Path.Combine(location, assemblyName);

				if (!Path.GetExtension(assemblyPath).CompareIgnoreCase(DllExtension))
				{
					assemblyPath += DllExtension;
				}

				if (File.Exists(assemblyPath))
                {
                    Assembly assembly = null;

                    try
                    {
                        assembly = Assembly.LoadFile(assemblyPath);
                    }
                    catch (BadImageFormatException)
                    {
                        // A malformed image stops the search and propagates out of the handler.
                        // Any other load error moves on to the next location.
                        throw;
                    }
                    catch (Exception)
                    {
						// We got an exception when trying to load this as an assembly.
						// We'll just ignore this
						assembly = null;
                    }

                    if (assembly != null)
                    {
                        return assembly;
                    }
                }
            }

            // Returning null tells the runtime that this handler could not resolve the assembly.
            return null;
        }

		#endregion
	}
}
