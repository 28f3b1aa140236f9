/*
 * Wraps static System.Diagnostics.Process calls behind IProcessHelper and turns processes into
 * ProcessModel snapshots of id and name. Start, kill and activate report problems as failed Result
 * values with a message instead of throwing. StartProcess returns a ProcessWrapper passed through
 * ToDisposable.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.Core.Utilities.Native;
using JalsaFen.Core.Utilities.Tasks;

namespace JalsaFen.Core.Utilities.Process
{
	public sealed class ProcessHelper: IProcessHelper
	{
		#region Public Methods

		public ProcessModel GetCurrentProcess()
		{
			// The Process is disposed once its id and name are copied.
			using (var currentProcess = System.Diagnostics.Process.GetCurrentProcess())
				return ToProcessModel(currentProcess);
		}

		public ProcessModel[] GetProcesses()
		{
			return (from p in System.Diagnostics.Process.GetProcesses()
					select ToProcessModel(p)).ToArray();
		}

		public ProcessModel[] GetProcessesByName(string processName)
		{
			return (from p in System.Diagnostics.Process.GetProcessesByName(processName)
					select ToProcessModel(p)).ToArray();
		}

		public Result<IDisposable<IProcess>> StartProcess(ProcessStartInfo startInfo, bool enableEvents = false)
		{
			try
			{
				var process = System.Diagnostics.Process.Start(startInfo);

				// Process.Start returns null when no new process was started. The failed Result
				// converts implicitly to the generic result type.
				if (process == null)
					return Result.Failed($"Can not start new process {startInfo.FileName}");

				return Result.Ok(new ProcessWrapper(process, enableEvents).ToDisposable<IProcess>());
			}
			catch(Exception ex)
			{
				return Result.Failed($"Can not start new process {startInfo.FileName}: {ex.Message}");
			}
		}

		public Result KillProcess(string processName)
		{
			// Stops at the first process that cannot be killed, and processes killed before it
			// stay killed. When no process matches, the result is Ok.
			foreach (var process in System.Diagnostics.Process.GetProcessesByName(processName))
			{
				try
				{
					process.Kill();
				}
				catch (Exception ex)
				{
					return Result.Failed($"Can not kill process {process.Id}: {ex.Message}");
				}
			}

			return Result.Ok();
		}

		public Result ActivateProcess(int processId)
		{
			try
			{
				// GetProcessById throws when no such process is running, and the catch below turns
				// that into a failed Result.
				var otherProcess = System.Diagnostics.Process.GetProcessById(processId);
				var mainWindowHandle = otherProcess.MainWindowHandle;

				if (mainWindowHandle == IntPtr.Zero)
					return Result.Failed($"Process {processId} has no main window handle");

				// A minimized window is restored before it is brought to the front; a window that
				// is not minimized skips ShowWindow.
				if ((NativeMethods.GetWindowLong(mainWindowHandle, NativeConstants.GWL_STYLE) & NativeConstants.WS_MINIMIZE) == NativeConstants.WS_MINIMIZE)
				{
					if (!NativeMethods.ShowWindow(mainWindowHandle, NativeConstants.SW_RESTORE))
						return Result.Failed($"Can not restore window for process {processId}: {Marshal.GetLastWin32Error()}");
				}

				NativeMethods.SimulateKeyboardEvent(0, 0, 0, IntPtr.Zero);

				if (!NativeMethods.SetForegroundWindow(otherProcess.MainWindowHandle))
					return Result.Failed($"Can not bring other process {processId} to foreground: {Marshal.GetLastWin32Error()}");

				return Result.Ok();
			}
			catch (Exception ex)
			{
				return Result.Failed($"Can not bring other process {processId} to foreground: {ex.Message}");
			}
		}

		#endregion

		#region Private Static Methods

		private static ProcessModel ToProcessModel(System.Diagnostics.Process process)
		{
			return new ProcessModel
			{
				Id = process.Id,
				ProcessName = process.ProcessName
			};
		} 

		#endregion
	}
}
