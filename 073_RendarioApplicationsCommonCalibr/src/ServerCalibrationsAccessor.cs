/*
 * Owns the COM connection to calgetter.exe. It starts a dedicated MTA dispatcher, creates the COM
 * object on it (waiting up to 40 × 500 ms for a connection) and builds a ServerCalibrationsTem6
 * wrapper around it. The wrapper calls back into Recover when a request fails. Recover restarts
 * only if the process has exited, cannot be measured or uses at least 1 GiB; it releases the COM
 * object, kills a lingering process and creates a new object. Dispose releases the COM object.
 */
using CalGetterRCW;
using Rendario.Applications.Common.CalibrationsAccess.Resources;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using Rendario.Applications.Common.Omp.Interface;
using JalsaFen.Core.Utilities.Dispatchers;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Formatters;
using JalsaFen.Core.Utilities.Tasks;
using Rendario.Applications.Common.Uec;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;

namespace Rendario.Applications.Common.CalibrationsAccess
{
  internal sealed class ServerCalibrationsAccessor : DisposableObjectBase, IRecoverServerCalibrations
  {
    /// <summary>
    /// Same object the wrapper uses; Restart replaces it here and hands it back in the Result so
    /// the wrapper can update its own field.
    /// </summary>
    private ICalibrations IOMCalibrations { get; set; }

    private Dispatcher Dispatcher { get; }

    private const int TimeToRetryConnectionInMs = 500;
    /// <summary>
    /// With 500 ms between checks, 40 retries wait up to 20 s for the COM object to connect.
    /// </summary>
    private const int MaxRetries = 40;
    /// <summary>
    /// Reaching 10 retries (5 s of waiting) logs a warning even when the connection then succeeds.
    /// </summary>
    private const int NrRetriesWarningLevel = 10;
    private const int WaitForExitTimeoutInMs = 1000;
    /// <summary>
    /// 1024^3 = 1,073,741,824 bytes (1 GiB), which still fits in an int; a working set at or above
    /// this triggers a restart.
    /// </summary>
    private const int MemoryLimitInBytes = 1024 * 1024 * 1024;

    /// <summary>
    /// A failed Restart and Dispose both set this to null, which makes the getter below use the
    /// check-installation message.
    /// </summary>
    private ServerCalibrations _serverCalibrations;

    private IUECNotifications UECNotifications { get; } = new UECNotifications();

    public IServerCalibrations ServerCalibrations
    {
      get
      {
        // Reading IsConnected on the wrapper goes through its retry logic, so a lost connection
        // may be recovered here before the wrapper is returned.
        if (_serverCalibrations != null && _serverCalibrations.IsConnected)
        {
          return _serverCalibrations;
        }

        var message = _serverCalibrations != null
          ? Strings.string_CalCannotConnect.FormatInvariant("calgetter.exe")
          : Strings.string_CalCannotConnectCheckInstallation.FormatInvariant("calgetter.exe");

        var exception = new CalibrationsAccessException(message);
        UECNotifications.PostNotification(Rendario.Uec.NotificationContextTEMAPPCOMMON.DevInstances.DEVINSTANCES_TEMAPPCOMMONCALIBRATIONGETTER, Rendario.Uec.NotificationContextTEMAPPCOMMON.DevErrorCodes.DEVCODE_CALIBRATIONGETTER_OPERATION_FAILED, exception.ToString());
        throw exception;
      }
    }

    internal ServerCalibrationsAccessor()
    {
      // MTA thread that hosts all COM creation; CreateIOMCalibrations enforces that it runs here.
      Dispatcher = new Dispatcher(DisposeStack, nameof(ServerCalibrations), $"Dispatcher for IOM Calibration access", ApartmentState.MTA);

      Initialize();
    }

    [ResourceExposure(ResourceScope.None)]
    [ResourceConsumption(ResourceScope.Machine)]
    protected override void Dispose(bool disposing)
    {
      // Prevents a second Dispose from releasing the COM object again.
      if (IsDisposed)
      {
        return;
      }

      // Only managed disposal releases the COM object; with disposing false nothing is released
      // here.
      if (disposing)
      {
        IOMCalibrations.ReleaseCOMInstance();
        IOMCalibrations = null;
        _serverCalibrations = null;
      }

      base.Dispose(disposing);
    }

    public Result<object> Recover()
    {
      // Trace: a process that exited within the wait, or could not be read, gives 0 and a restart.
      // A working set of 1.5 GiB reaches the limit and also restarts. 300 MB returns a failure, so
      // the wrapper rethrows its original exception.
      var memoryUsed = GetMemoryUsageInBytes();
      if (memoryUsed == 0 || memoryUsed >= MemoryLimitInBytes)
      {
        return Restart();
      }

      var failureReason = Strings.string_CalMemoryLimitNotHit.FormatInvariant("calgetter.exe", SizeFormatter.Format(memoryUsed), SizeFormatter.Format(MemoryLimitInBytes));
      Log.Developer2.Warning(failureReason);

      return Result.Failed(failureReason);
    }

    private void Initialize()
    {
      // Create the calibration interface and a special wrapper object in the dispatcher thread and keep them there
      // When ServerHealth is not connected to the IOM anymore (e.g. IOM was shut down) the COM object IsConnected
      // will return false, but other methods seem to connect again. So when IsConnected returns false we construct
      // anew connection.
      if (_serverCalibrations == null || !_serverCalibrations.IsConnected)
      {
        // Initialize is called only from the constructor, where _serverCalibrations is still null,
        // so creation always happens. Both objects are built on the dispatcher because
        // CreateIOMCalibrations requires it.
        Dispatcher.Invoke(() =>
        {
          IOMCalibrations = CreateIOMCalibrations();
          // Passes itself as IRecoverServerCalibrations, so wrapper failures come back to Recover.
          _serverCalibrations = new ServerCalibrationsTem6(Dispatcher, IOMCalibrations, OmpFactory.Instrument.Configuration, this, UECNotifications);
        });
      }
    }

    private static long GetMemoryUsageInBytes()
    {
      try
      {
        // First() throws when no calgetter process exists, and the catch turns that into 0, a
        // restart reason. A running process blocks here for the full 1 s wait before its working
        // set is read.
        using (var process = Process.GetProcessesByName("calgetter").First())
        {
          if (process.WaitForExit(WaitForExitTimeoutInMs))
          {
            return 0;
          }

          // Refresh discards cached process data so WorkingSet64 is current.
          process.Refresh();
          return process.WorkingSet64;
        }
      }
      catch (Exception exception)
      {
        Log.Developer2.Warning(Strings.string_CalCannotRetrieveMemoryUsage.FormatInvariant("calgetter.exe", exception.Message));
        return 0;
      }
    }

    private Result<object> Restart()
    {
      Log.Developer2.Warning(Strings.string_CalRecreatingConnection.FormatInvariant("calgetter.exe"));
      try
      {
        // Release COM object
        IOMCalibrations.ReleaseCOMInstance();
        IOMCalibrations = null;

        // Runs after the release, giving the process up to 1 s to exit before it is killed.
        KillProgressWhenStillRunning();

        // Recreate the calibration interface now.
        IOMCalibrations = CreateIOMCalibrations();
        // Boxed as object to fit Result<object>; the wrapper casts it back to ICalibrations.
        return Result.Ok<object>(IOMCalibrations);
      }
      catch (Exception exception)
      {
        // With the wrapper cleared, the ServerCalibrations getter throws from now on.
        _serverCalibrations = null;

        var message = Strings.string_CalCannotRestartProcess.FormatInvariant("calgetter.exe", exception.Message);
        Log.Developer2.Warning(message);

        return Result.Failed(message);
      }
    }

    [ResourceExposure(ResourceScope.None)]
    [ResourceConsumption(ResourceScope.Machine)]
    private static void KillProgressWhenStillRunning()
    {
      try
      {
        Process[] processes = Process.GetProcessesByName("calgetter");
        // Zero or several processes with this name are left alone.
        if (processes.Length != 1)
        {
          return;
        }

        using (var process = processes[0])
        {
          if (!process.HasExited)
          {
            if (!process.WaitForExit(WaitForExitTimeoutInMs))
            {
              process.Kill();
            }
          }
        }
      }
      catch (Exception exception)
      {
        Log.Developer2.Warning(Strings.string_CalCannotKillProcess.FormatInvariant("calgetter.exe", exception.Message));
      }
    }

    [ResourceExposure(ResourceScope.Machine)]
    [ResourceConsumption(ResourceScope.Machine)]
    private ICalibrations CreateIOMCalibrations()
    {
      // Throws when called off the dispatcher thread; Restart meets this because Recover is
      // reached from inside the wrapper's Dispatcher.Invoke.
      Dispatcher.ThrowWhenIAmNotOnYourThread();

      Calibrations iomCalibrations = new Calibrations();

      int retries = 0;
      while (!iomCalibrations.IsConnected && retries < MaxRetries)
      {
        // Blocks the dispatcher thread for 500 ms per check.
        Task.Delay(TimeToRetryConnectionInMs).Wait();

        retries++;

        Log.Developer2.Information(Strings.string_CalRetryingConnection.FormatInvariant("calgetter.exe"));
      }

      if (!iomCalibrations.IsConnected)
      {
        // Released before throwing, so the unconnected object is not kept alive.
        iomCalibrations.ReleaseCOMInstance();

        var exception = new CalibrationsAccessException(Strings.string_CalCannotConnect.FormatInvariant("calgetter.exe"));
        UECNotifications.PostNotification(Rendario.Uec.NotificationContextTEMAPPCOMMON.DevInstances.DEVINSTANCES_TEMAPPCOMMONCALIBRATIONGETTER, Rendario.Uec.NotificationContextTEMAPPCOMMON.DevErrorCodes.DEVCODE_CALIBRATIONGETTER_OPERATION_FAILED, exception.ToString());
        throw exception;
      }

      if (retries >= NrRetriesWarningLevel)
      {
        Log.Developer2.Warning(Strings.string_CalConnectedAfterRetries.FormatInvariant("calgetter.exe", retries));
      }

      return iomCalibrations;
    }

    /// <summary>
    /// Static so the static helpers GetMemoryUsageInBytes and KillProgressWhenStillRunning can log.
    /// </summary>
    private static LogMessage Log { get; } = new LogMessage("JalsaFenCommon.OMP", typeof(ServerCalibrationsAccessor));
  }
}
