/*
 * Forwards calibration queries and coordinate transforms to the COM calibration object of
 * calgetter.exe, and turns its ref out-parameters into tuples and WPF Matrix values. Every
 * forwarded call goes through InvokeWithRetry. It runs the call on the injected dispatcher, and
 * after a first failure it asks IRecoverServerCalibrations to recover, swaps in the COM object
 * that comes back and tries once more. The IOMCalibrations property is the single gate to the COM
 * object. It hands the object out only while it reports a connection; otherwise it posts a UEC
 * developer notification and throws, which in turn starts that recovery.
 */
using CalGetterRCW;
using Rendario.Applications.Common.CalibrationsAccess.Resources;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using JalsaFen.Core.Utilities.Dispatchers;
using JalsaFen.Core.Utilities.Extensions;
using Rendario.Applications.Common.Uec;
using System;
using System.Windows.Media;
using IConfiguration = Rendario.Applications.Common.Omp.Interface.IConfiguration;

namespace Rendario.Applications.Common.CalibrationsAccess
{
  /// <summary>
  /// Wrapper class for the calgetter.exe
  /// </summary>
  internal class ServerCalibrations : IServerCalibrations
  {
    /// <summary>
    /// Current COM object, read only through the IOMCalibrations getter and replaced through its
    /// setter after a successful recovery.
    /// </summary>
    private ICalibrations _iomCalibrations;

    /// <summary>
    /// Every COM call is marshalled onto this dispatcher by InvokeWithRetry; the accessor passes
    /// the same dispatcher on which it creates the COM object.
    /// </summary>
    private IDispatcher Dispatcher { get; }

    private IConfiguration Configuration { get; }

    /// <summary>
    /// Consulted on the first failed attempt in InvokeWithRetry; its result value is cast to
    /// ICalibrations and replaces the current object.
    /// </summary>
    private IRecoverServerCalibrations RecoverServerCalibrations { get; }

    private IUECNotifications UECNotifications { get; }

    protected LogMessage Log { get; }

    /// <summary>
    /// The getter returns the object only while it reports IsConnected. Otherwise it throws
    /// CalibrationsAccessException, which InvokeWithRetry catches to start a recovery.
    /// </summary>
    private ICalibrations IOMCalibrations
    {
      get
      {
        try
        {
          if (_iomCalibrations != null && _iomCalibrations.IsConnected)
          {
            return _iomCalibrations;
          }

          // throw an exception because connection doesn't work yet
          // or because of an IOM error. We will not try to load the
          // interface again, because that would slow the cockpit down too much
          var exception = new CalibrationsAccessException(Strings.string_CalCannotConnect.FormatInvariant("calgetter.exe"));
          UECNotifications.PostNotification(Rendario.Uec.NotificationContextTEMAPPCOMMON.DevInstances.DEVINSTANCES_TEMAPPCOMMONCALIBRATIONGETTER, Rendario.Uec.NotificationContextTEMAPPCOMMON.DevErrorCodes.DEVCODE_CALIBRATIONGETTER_OPERATION_FAILED, exception.ToString());
          throw exception;
        }
        catch (Exception e)
        {
          // the dll that is called from the IOM either doesn't exist or is not registered
          var exception = new CalibrationsAccessException(Strings.string_CalCannotConnectCheckInstallation.FormatInvariant("calgetter.exe"), e);
          // The notification carries the text of the caught exception, while the thrown exception
          // keeps it as its inner exception.
          UECNotifications.PostNotification(Rendario.Uec.NotificationContextTEMAPPCOMMON.DevInstances.DEVINSTANCES_TEMAPPCOMMONCALIBRATIONGETTER, Rendario.Uec.NotificationContextTEMAPPCOMMON.DevErrorCodes.DEVCODE_CALIBRATIONGETTER_OPERATION_FAILED, e.ToString());
          throw exception;
        }
      }

      // The setter makes no connection check; the next get decides whether the object is usable.
      set => _iomCalibrations = value;
    }
    /// <summary>
    /// Has the connection to the iom gotten lost
    /// </summary>
    public virtual bool IsConnected => InvokeWithRetry(cal => cal.IsConnected);

    /// <summary>
    /// The COM object goes through the setter unchecked, so a disconnected object passed here only
    /// fails on first use, where InvokeWithRetry recovers it.
    /// </summary>
    internal ServerCalibrations(IDispatcher dispatcher, ICalibrations iomCalibrations, IConfiguration configuration, IRecoverServerCalibrations recoverServerCalibrations, IUECNotifications uecNotifications)
    {
      Dispatcher = dispatcher;
      IOMCalibrations = iomCalibrations;
      Configuration = configuration;
      RecoverServerCalibrations = recoverServerCalibrations;
      UECNotifications = uecNotifications;

      // GetType() yields the runtime type, so a subclass logs under its own type name.
      Log = new LogMessage("JalsaFenCommon.OMP", GetType());
    }

    #region ICalibrations interface

    /// <summary>
    /// The Matrix is flattened row by row as M11, M12, OffsetX, M21, M22, OffsetY, which is the
    /// same a11 to a23 order that GetReferenceMatrix reads back.
    /// </summary>
    public virtual (double vOutX, double vOutY) BasicTransform(BasicTransformTypes type, Matrix matrix, double vInX, double vInY, double refX, double refY)
    {
      double vOutX = 0;
      double vOutY = 0;

      // The lambda captures vOutX and vOutY, so the ref writes made on the dispatcher thread land
      // in these locals before the tuple is built.
      InvokeWithRetry(cal =>
      {
        cal.BasicTransform(type, matrix.M11, matrix.M12, matrix.OffsetX, matrix.M21, matrix.M22, matrix.OffsetY, vInX, vInY, ref vOutX, ref vOutY, refX, refY);
      });

      return (vOutX, vOutY);
    }

    /// <summary>
    /// Same flattening as BasicTransform; mode, lens series, Lorentz and high tension are passed
    /// through unchanged.
    /// </summary>
    public virtual (double vOutX, double vOutY) BasicTransformModeDecoupled(BasicTransformTypes type, Matrix matrix, double vInX, double vInY, double refX,
      double refY, ModeTypes mode, LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension)
    {
      double vOutX = 0;
      double vOutY = 0;

      InvokeWithRetry(cal =>
      {
        cal.BasicTransformModeDecoupled(type, matrix.M11, matrix.M12, matrix.OffsetX, matrix.M21, matrix.M22, matrix.OffsetY, vInX, vInY, ref vOutX, ref vOutY, refX, refY, mode, lensSeries, lorentz, highTension);
      });

      return (vOutX, vOutY);
    }

    public virtual (double vx, double vy) GetCameraPixelSize(string cameraName)
    {
      double x = 0;
      double y = 0;

      InvokeWithRetry(cal =>
      {
        cal.GetCameraPixelSize(cameraName, ref x, ref y);
      });

      return (x, y);
    }

    public virtual (double positionX, double positionY) GetCameraPosition(string cameraName)
    {
      double x = 0;
      double y = 0;

      InvokeWithRetry(cal =>
      {
        cal.GetCameraPosition(cameraName, ref x, ref y);
      });

      return (x, y);
    }

    public virtual (int magnificationIndex, double nominalMagnification, double calibratedMagnification, double calibratedPixelSize) GetNearestMagnification(string cameraName,
      ModeTypes mode, LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension, double desiredPixelSize)
    {
      throw new NotImplementedException($"GetNearestMagnification is not implemented for this system configuration - {GetSystemConfiguration()}");
    }

    public virtual (double x, double y) GetPhysicalPixelSize(string cameraName, ModeTypes mode, int index, double nominalMagnification, LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension)
    {
      double x = 0;
      double y = 0;

      InvokeWithRetry(cal =>
      {
        cal.GetPhysicalPixelSize(cameraName, mode, index, nominalMagnification, lensSeries, lorentz, highTension, ref x, ref y);
      });

      return (x, y);
    }

    public virtual Matrix GetReferenceMatrix()
    {
      double a11 = 0;
      double a12 = 0;
      double a13 = 0;
      double a21 = 0;
      double a22 = 0;
      double a23 = 0;

      InvokeWithRetry(cal =>
      {
        cal.GetReferenceMatrix(ref a11, ref a12, ref a13, ref a21, ref a22, ref a23);
      });

      // COM reports the matrix row-wise (a11 a12 a13 / a21 a22 a23), while the WPF constructor
      // takes M11, M12, M21, M22, OffsetX, OffsetY. For example, a13 = 5 and a23 = -2 become
      // OffsetX = 5 and OffsetY = -2.
      return new Matrix(a11, a12, a21, a22, a13, a23);
    }

    public virtual Matrix GetReferenceMatrixOnCamera(string cameraName, ModeTypes mode, int index, double nominalMagnification, LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension)
    {
      double a11 = 0;
      double a12 = 0;
      double a13 = 0;
      double a21 = 0;
      double a22 = 0;
      double a23 = 0;

      InvokeWithRetry(cal =>
      {
        cal.GetReferenceMatrix(ref a11, ref a12, ref a13, ref a21, ref a22, ref a23);
      });

      return new Matrix(a11, a12, a21, a22, a13, a23);
    }

    /// <summary>
    /// Tells the COM object to read its calibrations again; nothing is returned.
    /// </summary>
    public virtual void ReadCalibrations()
    {
      InvokeWithRetry(cal =>
      {
        cal.ReadCalibrations();
      });
    }

    /// <summary>
    /// Unlike BasicTransform, no matrix is sent; only the transform type, the input and the
    /// reference point go to the COM call.
    /// </summary>
    public virtual (double vOutX, double vOutY) Transform(TransformTypes type, double vInX, double vInY, double refX, double refY)
    {
      double vOutX = 0;
      double vOutY = 0;

      InvokeWithRetry(cal =>
      {
        cal.Transform(type, vInX, vInY, ref vOutX, ref vOutY, refX, refY);
      });

      return (vOutX, vOutY);
    }

    #endregion

    #region ICalibrationsExtensions interface

    public virtual double GetActualMagnification(string cameraName, ModeTypes mode, int index, double nominalMagnification,
      LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension)
    {
      // Indexed COM properties are read inside the lambda, so each read also runs on the
      // dispatcher and gets the single retry.
      return InvokeWithRetry(cal => cal.ActualMagnification[cameraName, mode, index, nominalMagnification, lensSeries, lorentz, highTension]);
    }

    public object GetActualMagnifications(string cameraName, ModeTypes mode, LensSeriesTypes lensSeries, LorentzTypes lorentz,
      int highTension)
    {
      // The COM property yields an untyped object, returned without conversion.
      return InvokeWithRetry(cal => cal.ActualMagnifications[cameraName, mode, lensSeries, lorentz, highTension]);
    }

    public virtual double GetActualTemRotation(string cameraName, ModeTypes mode, int index, double nominalMagnification,
      LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension)
    {
      return InvokeWithRetry(cal => cal.ActualTemRotation[cameraName, mode, index, nominalMagnification, lensSeries, lorentz, highTension]);
    }

    public virtual double GetBeamTiltStep(ModeTypes mode, LorentzTypes lorentz)
    {
      return InvokeWithRetry(cal => cal.BeamTiltStep[mode, lorentz]);
    }

    public double GetCameraMagnificationFactor(string cameraName)
    {
      return InvokeWithRetry(cal => cal.CameraMagnificationFactor[cameraName]);
    }

    public virtual double GetCameraRotation(string cameraName)
    {
      return InvokeWithRetry(cal => cal.CameraRotation[cameraName]);
    }

    public double GetCountsToElectrons(string cameraName, int binning, int highTension)
    {
      return InvokeWithRetry(cal => cal.CountsToElectrons[cameraName, binning, highTension]);
    }

    public virtual CalibrationStatus GetIsCalibrated(CalibrationTypes calibrationType, string cameraName, ModeTypes mode, int index,
      double nominalMagnification, LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension)
    {
      return InvokeWithRetry(cal => cal.IsCalibrated[calibrationType, cameraName, mode, index, nominalMagnification, lensSeries, lorentz, highTension]);
    }

    public virtual bool GetIsCertified(ModeTypes mode, int index, double nominalMagnification, LensSeriesTypes lensSeries,
      LorentzTypes lorentz, int highTension)
    {
      return false;
    }

    public virtual DateTime GetCalibrationDate(string cameraName, CalibrationTypes calibrationType, ModeTypes mode, int index,
      double nominalMagnification, LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension)
    {
      return new DateTime();
    }

    public virtual (double focusRatio, double opticsValue, double calibratedValue, double convergenceAngle) GetStemFocusCalibration(
      ModeTypes mode, int highTension, bool intensity)
    {
      throw new NotSupportedException($"GetStemFocusCalibration is not implemented for this system configuration - {GetSystemConfiguration()}");
    }

    #endregion

    /// <summary>
    /// Adapts an action to the function overload by returning a dummy true, so both share one retry
    /// loop.
    /// </summary>
    protected void InvokeWithRetry(Action<ICalibrations> action)
    {
      InvokeWithRetry(cal =>
      {
        action(cal);
        return true;
      });
    }

    /// <summary>
    /// The whole loop runs inside one Dispatcher.Invoke at Normal priority, so the call, any
    /// recovery and the second attempt all happen on the dispatcher thread. Trace: the first call
    /// throws while retry is true, so retry is cleared, Recover runs and the new object is stored.
    /// The loop then calls again, and if that throws too, retry is false and the exception is
    /// rethrown. Each call therefore gets at most two attempts and one recovery.
    /// </summary>
    protected TResult InvokeWithRetry<TResult>(Func<ICalibrations, TResult> function)
    {
      return Dispatcher.Invoke(() =>
      {
        var retry = true;
        while (true)
        {
          try
          {
            // Reading IOMCalibrations can itself throw for a disconnected object, which sends that
            // case through the same recovery path.
            return function(IOMCalibrations);
          }
          catch (Exception exception)
          {
            Log.Developer2.Warning(Strings.string_CalRequestFailed.FormatInvariant("calgetter.exe", exception.ToString()));

            // We call the actually called action twice if it doesn't succeed the first time, 
            // because the process behind the com-object can consume too much memory
            // and will have crashed the second time we come here 
            if (!retry)
            {
              throw;
            }

            retry = false;

            // If recovery fails, the caller gets the original request exception, not the recovery
            // reason; that reason only appears in the accessor's log.
            var result = RecoverServerCalibrations.Recover();
            if (!result.Succeeded)
            {
              throw;
            }

            // Storing through the setter means the next iteration reads the new object through the
            // getter's connection check.
            IOMCalibrations = (ICalibrations)result.Value;
          }
        }
      }, DispatcherPriority.Normal);
    }

    /// <summary>
    /// Family and version are joined without a separator, e.g. "Abc" and "1" give "Abc1"; the
    /// result is used only in the not-implemented exception messages.
    /// </summary>
    private string GetSystemConfiguration()
    {
      return $"{Configuration.ProductFamily}{Configuration.ProductVersion}";
    }
  }
}
