/*
 * Starts the EPU application. In offline mode it first launches the autoloader simulator if
 * configured. It then runs the WPF app with its bootstrapper, relaunches it if a restart was
 * requested, and returns the app's exit code.
 */
using System.Diagnostics;
using Rendario.Applications.Common.Omp.Interface;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.ShellWpf.Common;
using UnifiedUI.Theme.Palettes;

namespace Applications.Epu.ShellWpf
{
	internal static class Program
	{
		/// <summary>
		/// Main function for main program
		/// </summary>
		[System.STAThread]
		private static int Main( string[] args )
		{
			if(OfflineApplicationHelper.IsOffline())
			{
				StartAutoloaderSimulator();
			}

			var exitCode = ProgramHelpers.RunApp<App, Bootstrapper>(default(UnifiedUIPalettes));

			if(ProgramHelpers.ShouldRestart)
			{
				ProgramHelpers.RestartApplication();
			}

			return exitCode;
		}

		private static void StartAutoloaderSimulator()
		{
			if(!UseRemoteAutoloaderSimulator)
			{
				return;
			}

			const string simulatorProcessName = "AutoloaderSimulator";
			// Skips the launch when a process named AutoloaderSimulator is already running, so
			// repeated starts do not spawn a second simulator.
			if(Process.GetProcessesByName(simulatorProcessName).Length != 0)
			{
				return;
			}

			var simulatorProcess = Process.Start(simulatorProcessName, "appStart");
			// Waits up to 2000 ms for the simulator to become idle. Process.Start can return null,
			// hence the null-conditional call.
			simulatorProcess?.WaitForInputIdle(2000);
		}

		private static bool UseRemoteAutoloaderSimulator
		{
			get
			{
				var configHelper = new ConfigHelper();
				return configHelper.GetBoolFromAppSettings("UseRemoteAutoloaderSimulator").GetValueOrDefault();
			}
		}
	}
}
