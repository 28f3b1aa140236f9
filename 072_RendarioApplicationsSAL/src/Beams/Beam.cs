/*
 * Defines the shared base for a beam. It builds and owns one proxy object per instrument setting,
 * each addressed as "<beam name>.<setting>", and exposes them through read-only properties. It
 * also coordinates combined beam current and high-voltage changes with their settling waits.
 * SetBeamCurrentAndHighVoltage caches the HV settling time in hvWaitTime and suppresses the HV
 * object's own settling while moving. SetBeamCurrent later consumes that cached time, combines it
 * with a stigmator settling time derived from the size of the current change, sleeps for the
 * longer of the two, and clears the cache. Subclasses supply the actual current move, the
 * stigmators, the source and the expected current and diameter calculations.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Beams
{
  internal abstract class Beam : IBeam
  {
    #region object model names

    /// <summary>
    /// Suffixes for the object model names below, each appended to beamObjectModelName after a dot
    /// to address one sub-object; e.g. a beam named "B" reads its field width from
    /// "B.HorizontalFieldWidth".
    /// </summary>
    protected const string horizontalFieldWidthObjectModelName = "HorizontalFieldWidth";

    protected const string highVoltageObjectModelName = "HV";

    protected const string workingDistanceObjectModelName = "WorkingDistance";

    protected const string muiWorkingDistanceObjectModelName = "MUIWorkingDistance";

    protected const string eucentricWorkingDistanceObjectModelName = "EucentricWorkingDistance";

    protected const string beamShiftObjectModelName = "BeamShift";

    protected const string stigmatorObjectModelName = "Stigmator";

    protected const string muiStigmatorObjectModelName = "MUIStigmator";

    protected const string aperturesObjectModelName = "Apertures";

    protected const string beamScanningObjectModelName = "Scanning";

    protected const string beamIsBlankedName = "IsBlanked";

    protected const string scanRotationName = "ScanRotation";

    protected const string pixelRatioName = "PixelRatioWidthOverHeight";

    protected const string beamIsOnObjectModelName = "BeamIsOn";

    protected const string beamCurrentObjectModelName = "BeamCurrent";

    protected const string halfOpeningAngleOmName = "HalfOpeningAngle";

    protected const string beamDiameterObjectModelName = "Diameter";

    #endregion

    #region members

    /// <summary>
    /// Prefix for every sub-object name built in the constructor.
    /// </summary>
    protected readonly string beamObjectModelName;

    protected readonly Apertures apertures;

    protected readonly IHorizontalFieldWidth horizontalFieldWidth;

    protected readonly HighVoltage highVoltage;

    /// <summary>
    /// This is a proxy of the HighVoltage so that the settlingtimes are correctly handled when a value
    /// is set by a user, I. E. when the flag repeaterMode is turned off
    /// </summary>
    protected readonly IHighVoltage highVoltageProxy;

    protected readonly IWorkingDistance workingDistance;

    protected readonly IMuiWorkingDistance muiWorkingDistance;

    protected readonly IEucentricWorkingDistance eucentricWorkingDistance;

    protected readonly IBeamShift beamShift;

    protected IBeamIsOn beamIsOn;

    protected readonly IHalfOpeningAngle halfOpeningAngle;

    protected IBeamScanning beamScanning;

    protected IBeamBlanking beamIsBlanked;

    protected readonly ScanRotation scanRotation;

    protected readonly IPixelRatioWidthOverHeight pixelRatio;

    protected IBeamCurrent beamCurrentObject;

    protected readonly IBeamCurrentIndex beamCurrentIndex;

    protected IBeamDiameter beamDiameter;

    /// <summary>
    /// Guards every read and write of beamCurrentSettlingTimes, which can be replaced through the
    /// BeamSettings and BeamCurrentSettlingTimes setters while SetBeamCurrent reads it.
    /// </summary>
    protected readonly object beamCurrentSettlingTimesLock = new object();

    /// <summary>
    /// Table that maps a beam current change (from, to) to a wait in seconds, plus a default wait;
    /// null means no stigmator wait is applied.
    /// </summary>
    protected ValueChangeSettlingTimes beamCurrentSettlingTimes;

    protected BeamSpot beamSpot;

    protected Angle beamTiltAngle;

    /// <summary>
    /// True when the "AperturesBAA.Index" item is not available on this beam; passed to Apertures.
    /// </summary>
    protected readonly bool isSingleAperture;

    /// <summary>
    /// HV settling time in seconds, stored by SetBeamCurrentAndHighVoltage and consumed and reset
    /// to null by the next SetBeamCurrent; null means no pending HV wait.
    /// </summary>
    private double? hvWaitTime;

    #endregion

    #region constructors

    /// <summary>
    /// Creates all sub-objects from beamObjectModelName. The order matters: highVoltage must exist
    /// before the BeamSettings setter stores HV settling times in it, and beamCurrentIndex and
    /// isSingleAperture must be set before Apertures is built from them.
    /// </summary>
    protected Beam(ISessionInformation sessionInfo, IBeamSettings beamSettings, string beamObjectModelName)
    {
      // Fails before anything is created, so a beam never exists without settling configuration.
      if (beamSettings == null)
      {
        throw new System.Configuration.ConfigurationErrorsException(string.Format("No beam settings defined for beam '{0}'", beamObjectModelName));
      }

      this.beamObjectModelName = beamObjectModelName;

      string name = String.Format("{0}.{1}", beamObjectModelName, horizontalFieldWidthObjectModelName);
      horizontalFieldWidth = SalLogger.Create<HorizontalFieldWidth, IHorizontalFieldWidth>(sessionInfo, name);

      name = String.Format("{0}.{1}", beamObjectModelName, highVoltageObjectModelName);
      highVoltage = new HighVoltage(sessionInfo, name);
      highVoltageProxy = highVoltage;

      name = String.Format("{0}.{1}", beamObjectModelName, workingDistanceObjectModelName);
      workingDistance = SalLogger.Create<WorkingDistance, IWorkingDistance>(sessionInfo, name);

      name = String.Format("{0}.{1}", beamObjectModelName, muiWorkingDistanceObjectModelName);
      muiWorkingDistance = SalLogger.Create<MuiWorkingDistance, IMuiWorkingDistance>(sessionInfo, name);

      name = String.Format("{0}.{1}", beamObjectModelName, eucentricWorkingDistanceObjectModelName);
      eucentricWorkingDistance = SalLogger.Create<EucentricWorkingDistance, IEucentricWorkingDistance>(sessionInfo, name);

      name = String.Format("{0}.{1}", beamObjectModelName, beamShiftObjectModelName);
      beamShift = SalLogger.Create<BeamShift, IBeamShift>(sessionInfo, name);

      name = String.Format("{0}.{1}", beamObjectModelName, beamIsOnObjectModelName);
      beamIsOn = SalLogger.Create<BeamIsOn, IBeamIsOn>(sessionInfo, name);

      name = String.Format("{0}.{1}", beamObjectModelName, beamDiameterObjectModelName);
      beamDiameter = SalLogger.Create<BeamDiameter, IBeamDiameter>(sessionInfo, name);

      name = String.Format("{0}.{1}", beamObjectModelName, "Spot");
      beamSpot = new BeamSpot(sessionInfo, name);

      name = String.Format("{0}.{1}", beamObjectModelName, beamIsBlankedName);
      beamIsBlanked = new BeamBlanking(sessionInfo, name);

      name = String.Format("{0}.{1}", beamObjectModelName, halfOpeningAngleOmName);
      halfOpeningAngle = new HalfOpeningAngle(sessionInfo, name);

      name = String.Format("{0}.{1}", beamObjectModelName, beamCurrentObjectModelName);
      // The beam itself is handed to the current object, unlike the other sub-objects.
      beamCurrentObject = SalLogger.Create<BeamCurrent, IBeamCurrent>(sessionInfo, name, this);

      name = String.Format("{0}.{1}", beamObjectModelName, scanRotationName);
      scanRotation = new ScanRotation(sessionInfo, name);

      name = String.Format("{0}.{1}", beamObjectModelName, pixelRatioName);
      pixelRatio = new PixelRatioWidthOverHeight(sessionInfo, name);

      // Tilt is read once at construction: the object model value is taken as radians, and a
      // missing item gives 0 degrees.
      ObjectModelParameterFloat tiltAngleOM = new ObjectModelParameterFloat(sessionInfo, beamObjectModelName + ".BeamTiltAngle");
      if (tiltAngleOM.IsAvailable)
      {
        beamTiltAngle = new Angle(tiltAngleOM.ActualValue, AngleUnit.Radian);
      }
      else
      {
        beamTiltAngle = new Angle(0, AngleUnit.Degree);
      }

      // Goes through the property setter, so a null BeamSettingsTimes-less value or a null
      // settings object throws here too.
      this.BeamSettings = beamSettings;

      name = String.Format("{0}.{1}", beamObjectModelName, "BeamCurrentIndex");
      beamCurrentIndex = new BeamCurrentIndex(sessionInfo, name);

      var omApertureBaa = String.Format("{0}.{1}", beamObjectModelName, "AperturesBAA.Index");
      var oMApertureBaa = new ObjectModelControlItemInteger(sessionInfo, omApertureBaa);
      // A beam without the AperturesBAA index item is treated as having a single aperture.
      isSingleAperture = ! oMApertureBaa.IsAvailable;

      name = String.Format("{0}.{1}", beamObjectModelName, aperturesObjectModelName);
      apertures = new Apertures(this, beamCurrentIndex, isSingleAperture, sessionInfo, name);
    }

    #endregion constructors

    #region properties

    public IApertures Apertures
    {
      get { return apertures; }
    }

    public IScanRotation ScanRotation
    {
      get { return scanRotation; }
    }

    public IBeamCurrent BeamCurrent
    {
      get { return beamCurrentObject; }
    }

    public IBeamCurrentIndex BeamCurrentIndex
    {
      get { return beamCurrentIndex; }
    }

    public IBeamBlanking BeamBlanker
    {
      get { return beamIsBlanked; }
    }

    public IBeamIsOn BeamIsOn
    {
      get { return beamIsOn; }
    }

    public IBeamDiameter BeamDiameter
    {
      get { return beamDiameter; }
    }

    public abstract IStigmator Stigmator { get; }

    public abstract IMuiStigmator MuiStigmator { get; }

    public virtual IHalfOpeningAngle HalfOpeningAngle
    {
      get { return halfOpeningAngle; }
    }

    public IBeamScanning Scanning
    {
      get { return beamScanning; }
      protected set { beamScanning = value; }
    }

    public IHighVoltage HighVoltage
    {
      get { return highVoltageProxy; }
    }

    public IHorizontalFieldWidth HorizontalFieldWidth
    {
      get { return horizontalFieldWidth; }
    }

    public abstract IBeamSource Source { get; }

    public IBeamShift BeamShift
    {
      get { return beamShift; }
    }

    public virtual IPixelRatioWidthOverHeight PixelRatioWidthOverHeight
    {
      get { return pixelRatio; }
    }

    public IWorkingDistance WorkingDistance
    {
      get { return workingDistance; }
    }

    public IMuiWorkingDistance MuiWorkingDistance
    {
      get { return muiWorkingDistance; }
    }

    public IEucentricWorkingDistance EucentricWorkingDistance
    {
      get { return eucentricWorkingDistance; }
    }

    public abstract IList<Voltage> PredefinedVoltages { get; }

    public IBeamSpot BeamSpot
    {
      get { return beamSpot; }
    }

    #endregion properties

    #region public functions

    public abstract IList<Current> GetBeamCurrents();

    public abstract IList<Current> GetBeamCurrents(Voltage highVoltage);

    public abstract Current GetExpectedBeamCurrent(Voltage voltage, double spot, int apertureIndex);

    public abstract Length GetExpectedBeamDiameter(Voltage voltage, double spot, int apertureIndex);

    public abstract Current GetExpectedBeamCurrent(Voltage voltage, double spot, Length apertureDiameter);

    public abstract Length GetExpectedBeamDiameter(Voltage voltage, double spot, Length apertureDiameter);

    public abstract Current GetExpectedBeamCurrent(Length apertureDiameter);

    public abstract Current GetExpectedBeamCurrent(int apertureIndex);

    /// <summary>
    /// Moves HV and beam current together so that only one combined settling wait happens. The HV
    /// wait for the new voltage is cached first. Then, if the current actually changes, the HV
    /// object's settling times are cleared for the move, so SetBeamCurrent can wait max(HV time,
    /// stigmator time) once. The finally block restores the settling times even if a set throws.
    /// </summary>
    public void SetBeamCurrentAndHighVoltage(Current current, Voltage voltage)
    {
      // Both the wait-time lookup and the Clone below need the settling times, so a null table is
      // rejected up front.
      if (highVoltage.SettlingTimes == null)
        throw new InvalidOperationException("HighVoltage.SettlingTimes is null. This implies that the system is in an incorrect state.");

      // cache the HV wait time
      hvWaitTime = highVoltage.GetSetHighVoltageSettlingTime(voltage);

      // store a reference to the original settling times in case we change them later
      var originalSettlingTimes = highVoltage.SettlingTimes.Clone() as ValueChangeSettlingTimes;
      try
      {
        // When the current stays the same, the HV settling times are left in place, so the HV move
        // waits on its own.
        if (this.BeamCurrent.TargetValue != current)
        {
          // clear the HV settling times so that they are not applied to the HV move
          highVoltage.SettlingTimes = null;
        }

        // HV is set before the current, so the cached hvWaitTime is already in place when the
        // current change is processed.
        this.HighVoltage.TargetValue = voltage;
        this.BeamCurrent.TargetValue = current;

        // The hook is called only while the beam is on; the base implementation does nothing.
        if (this.BeamIsOn.TargetValue)
        {
          CheckAndSetFibL2Voltage(voltage);
        }
      }
      finally
      {
        // in any case restore the original settling times
        highVoltage.SettlingTimes = originalSettlingTimes;
      }
    }

    protected virtual void CheckAndSetFibL2Voltage(Voltage targetVoltage)
    {
      // Only make sense for FIB
    }

    public Angle BeamTiltAngle
    {
      get { return beamTiltAngle; }
    }

    /// <summary>
    /// The getter builds a new settings object on each call. The beam current settling times are
    /// cloned under the lock so callers cannot change the stored table, and the HV settling times
    /// are taken from highVoltage as is.
    /// </summary>
    public IBeamSettings BeamSettings
    {
      get
      {
        BeamSettlingTimes beamSettlingTimes = new BeamSettlingTimes();
        lock (beamCurrentSettlingTimesLock)
        {
          if (beamCurrentSettlingTimes != null)
          {
            beamSettlingTimes.BeamCurrentSettlingTimes = (ValueChangeSettlingTimes)beamCurrentSettlingTimes.Clone();
          }
        }
        beamSettlingTimes.HighVoltageSettlingTimes = highVoltage.SettlingTimes;

        BeamSettings beamSettings = new BeamSettings();
        ((IBeamSettings)beamSettings).BeamSettlingTimes = beamSettlingTimes;
        return beamSettings;
      }

      // A null value throws SALBeamsException. Otherwise the beam current table is stored through
      // BeamCurrentSettlingTimes under the lock, and the HV table goes to highVoltage.
      set
      {
        if (value == null)
        {
          throw new SALBeamsException("Beam settings are not specified");
        }
        BeamCurrentSettlingTimes = value.BeamSettlingTimes.BeamCurrentSettlingTimes;

        // no need to clone HV settling times
        highVoltage.SettlingTimes = value.BeamSettlingTimes.HighVoltageSettlingTimes;
      }
    }

    /// <summary>
    /// Returns a clone so the locked instance is never shared, or null when no table is set.
    /// </summary>
    public ValueChangeSettlingTimes BeamCurrentSettlingTimes
    {
      get
      {
        lock (beamCurrentSettlingTimesLock)
        {
          ValueChangeSettlingTimes beamSettlingTimes = beamCurrentSettlingTimes;
          if (beamCurrentSettlingTimes != null)
          {
            beamSettlingTimes = beamCurrentSettlingTimes.Clone() as ValueChangeSettlingTimes;
          }
          return beamSettlingTimes;
        }
      }
      set
      {
        lock (beamCurrentSettlingTimesLock)
        {
          beamCurrentSettlingTimes = value;
        }
      }
    }

    #region SetBeamCurrent

    /// <summary>
    /// this is not exposed to the client
    /// </summary>
    internal void SetBeamCurrent(Current beamCurrent)
    {
      // cache this flag, so we don't have to guard the residual wait time below too
      bool hasCurrentStigmatorSettlingTime;
      // Null-ness is sampled once under the lock. If the table is removed afterwards, the lookup
      // helpers below return 0 instead of failing.
      lock (beamCurrentSettlingTimesLock)
      {
        hasCurrentStigmatorSettlingTime = beamCurrentSettlingTimes != null;
      }

      // Zero and negative currents are rejected before anything is moved or waited.
      if ((double)beamCurrent <= 0)
      {
        throw new ArgumentOutOfRangeException(String.Format("Invalid beam current of '{0}'", beamCurrent));
      }

      if (hasCurrentStigmatorSettlingTime)
      {
        bool iMadeABigMistakeSettingStigmatorSettlingTimeToDefaultWhenUnableToRetrieveBeamCurrentTargetValue = false;
        // beam current target value before the change
        double targetCurrent = 0;
        // requested beam current
        double requestedCurrent = 0;

        // The previous target must be read before DoSetBeamCurrent replaces it.
        try
        {
          targetCurrent = (double)(BeamCurrent.TargetValue);
        }
        catch (Exception)
        {
          // If either value cannot be read, the size of the change is unknown, so the table's
          // default wait is used.
          iMadeABigMistakeSettingStigmatorSettlingTimeToDefaultWhenUnableToRetrieveBeamCurrentTargetValue = true;
        }

        DoSetBeamCurrent(beamCurrent);

        try
        {
          requestedCurrent = (double)(beamCurrent);
        }
        catch (Exception)
        {
          iMadeABigMistakeSettingStigmatorSettlingTimeToDefaultWhenUnableToRetrieveBeamCurrentTargetValue = true;
        }

        double requiredStigmatorSettlingTimeByStigmatorMovement = 0;
        if (iMadeABigMistakeSettingStigmatorSettlingTimeToDefaultWhenUnableToRetrieveBeamCurrentTargetValue)
        {
          // the previous target is unknown, use the default settling time
          requiredStigmatorSettlingTimeByStigmatorMovement = GetBeamCurrentDefaultSettlingTime();
        }
        else if ((Math.Abs(targetCurrent - requestedCurrent)) > (0.2 * requestedCurrent))
        {
          // Recalculate Stigmator settling time only when a major spot-size change occured
          requiredStigmatorSettlingTimeByStigmatorMovement = GetBeamCurrentSettlingTime(targetCurrent, requestedCurrent);
        }

        if (hvWaitTime != null)
        {
          // a HV move has occured along with the beam current change, wait for the longer settling time
          double finalSettlingTime = Math.Max((double) hvWaitTime, requiredStigmatorSettlingTimeByStigmatorMovement);

          WaitSettlingTime(finalSettlingTime);
          // nullify HV wait time
          hvWaitTime = null;
        }
        else
        {
          WaitSettlingTime(requiredStigmatorSettlingTimeByStigmatorMovement);
        }
      }
      else
      {
        DoSetBeamCurrent(beamCurrent);

        if (hvWaitTime != null)
        {
          // a HV move has occured along with the beam current change, wait for the HV settling time
          WaitSettlingTime((double) hvWaitTime);
          // nullify HV wait time
          hvWaitTime = null;
        }
      }
    }

    /// <summary>here comes direct BeamCurrent move</summary>
    /// <param name="beamCurrent"></param>
    protected abstract void DoSetBeamCurrent(Current beamCurrent);

    /// <summary>using HW stig settling time</summary>
    /// <param name="fromCurrent"></param>
    /// <param name="toCurrent"></param>
    /// <returns></returns>
    private double GetBeamCurrentSettlingTime(double fromCurrent, double toCurrent)
    {
      double settlingTime = 0d;
      lock (beamCurrentSettlingTimesLock)
      {
        if (beamCurrentSettlingTimes != null)
        {
          settlingTime = beamCurrentSettlingTimes.GetSettlingTime(fromCurrent, toCurrent);
        }
      }
      return settlingTime;
    }

    /// <summary>Beam Stigmator default reference for HW stig settling time</summary>
    private double GetBeamCurrentDefaultSettlingTime()
    {
      double settlingTime = 0d;
      lock (beamCurrentSettlingTimesLock)
      {
        if (beamCurrentSettlingTimes != null)
        {
          settlingTime = beamCurrentSettlingTimes.DefaultSettlingTime;
        }
      }
      return settlingTime;
    }
    #endregion SetBeamCurrent

    /// <summary>Waits for the given settling time</summary>
    /// <param name="settlingTime">settling time in seconds</param>
    protected virtual void WaitSettlingTime(Double settlingTime)
    {
      // Seconds to milliseconds, truncated toward zero: 1.2345 s gives 1234 ms.
      Int32 waitMilliseconds = (Int32)(settlingTime * 1000);

      // Zero and negative times skip the sleep entirely.
      if (settlingTime > Double.Epsilon)
      {
        Sleeping.Sleep(waitMilliseconds);
      }
    }

    #endregion public functions
  }
}
