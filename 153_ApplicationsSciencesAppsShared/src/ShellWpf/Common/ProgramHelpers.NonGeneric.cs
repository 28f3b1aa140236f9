using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;
using UnifiedUI.Theme.Palettes;

namespace Applications.SciencesAppsShared.ShellWpf.Common;

/// <summary>
///     Runs an application's shell through <see cref="ProgramHelpers{TApp, TAppResources}" />, with the application
///     resources that its bootstrapper names, and starts the application again after it has ended when asked to.
/// </summary>
public abstract class ProgramHelpers
{
	/// <summary>
	///     Set while the application runs when it is to be started again once it has ended.
	/// </summary>
	public static bool ShouldRestart { get; set; }

	/// <summary>
	///     Closes this process when the application already runs (the user is asked first), then runs the application
	///     with the bootstrapper until its main window closes.
	/// </summary>
	/// <returns>The application's exit code.</returns>
	public static int RunApp<TApp, TBootstrapper>(UnifiedUIPalettes palette = UnifiedUIPalettes.Default)
		where TApp : Application, new()
		where TBootstrapper : IBootstrapper, IDisposable, new()
	{
		// The application resources are the second type argument of the bootstrapper's BootstrapperBase.
		var helpersType = typeof(ProgramHelpers<,>).MakeGenericType(typeof(TApp), GetAppResourcesType(typeof(TBootstrapper)));
		var helpers = Activator.CreateInstance(helpersType, palette);
		helpersType.GetMethod("EnsureSingleInstance").Invoke(helpers, null);
		return (int)helpersType.GetMethod("RunApp").MakeGenericMethod(typeof(TBootstrapper)).Invoke(helpers, null);
	}

	/// <summary>
	///     Starts the program again with the arguments of this run.
	/// </summary>
	public static void RestartApplication()
	{
		var arguments = Environment.GetCommandLineArgs().Skip(1).Select(x => "\"" + x + "\"");
		Process.Start((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location, string.Join(" ", arguments));
	}

	private static Type GetAppResourcesType(Type bootstrapperType)
	{
		for (var type = bootstrapperType; type != null; type = type.BaseType)
		{
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(BootstrapperBase<,>))
			{
				return type.GetGenericArguments()[1];
			}
		}

		throw new ArgumentException($"{bootstrapperType} does not derive from {typeof(BootstrapperBase<,>).Name}.", nameof(bootstrapperType));
	}
}
