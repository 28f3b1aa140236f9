/*
 * Represents one gas injection port. It wraps the port's object model object and builds the
 * needle, heater and purge objects under names derived from the port's own name. Temperature
 * control is enabled or disabled by reading the control state and switching the heater only when
 * that state calls for it. SetTempatureToSetPoint enables control, polls until the setpoint is
 * reached or a capped timeout passes, and adds a settling sleep only if the setpoint was reached
 * during the wait. Errors from most public members are wrapped in SALGasInjectionException and
 * logged before being rethrown.
 */
using System;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.GasInjection
{
  internal class GisPort : IGisPort, ISinglePortGis
  {
    private const string gisNeedleObjectModelName = "Needle";
    private const string gisHeaterObjectModelName = "Heater";

    /// <summary>
    /// Used when configuration does not set a wait timeout.
    /// </summary>
    private const uint defaultTemperatureSetPointWaitTimeout = 180; // [sec] wait for 3 minutes
    private uint temperatureSetPointWaitTimeout = defaultTemperatureSetPointWaitTimeout;

    private const uint defaultTemperatureSettlingTime = 0; // [sec]
    private uint temperatureSettlingTime = defaultTemperatureSettlingTime;

    /// <summary>
    /// Upper bound applied to any wait timeout, configured or default, before polling starts.
    /// </summary>
    private const uint maximumAllowedTemperatureSetPointWaitTimeout = 3600; // [sec]

    /// <summary>
    /// Poll period while the temperature is still regulating.
    /// </summary>
    private const uint sleepIntervalInMilliseconds = 500;

    private OMObjectGisPort objectModelGisPort;
    private IGisNeedle gisNeedle;
    private GisHeater gisHeater;
    private IGisPurge purgeAction;
    private IPurgeDuration purgeDuration;
    private ITimeBeforePurge timeBeforePurge;
    private IPurgeRecommendation purgeRecommendation;

    public GisPort(GisNeedleControl gisNeedleControl, SessionInformation sessionInfo, GisSettings gisSettings, string objectModelName)
    {
      objectModelGisPort = new OMObjectGisPort(sessionInfo, objectModelName);
      // Child names add a fixed suffix, e.g. "Gis.Port1" gives "Gis.Port1.Needle" and
      // "Gis.Port1.Heater".
      var gisNeedleObjectModelName = String.Format("{0}.{1}", objectModelName, GisPort.gisNeedleObjectModelName);
      // The needle receives the shared controller, so its moves are serialized with every other
      // port's needle.
      gisNeedle = SalLogger.Create<GisNeedle, IGisNeedle>(gisNeedleControl, sessionInfo, gisNeedleObjectModelName);
      var gisHeaterObjectModelName = String.Format("{0}.{1}", objectModelName, GisPort.gisHeaterObjectModelName);
      gisHeater = new GisHeater(sessionInfo, gisHeaterObjectModelName);
      // Configured values apply only when their matching set flag is true; otherwise the defaults
      // of 180 s and 0 s stay.
      temperatureSetPointWaitTimeout = (uint)(gisSettings.IsTemperatureSetpointWaitTimeoutSet ? (int)gisSettings.TemperatureSetpointWaitTimeout : defaultTemperatureSetPointWaitTimeout);
      temperatureSettlingTime = (uint)(gisSettings.IsMaximumTemperatureSettlingTimeSet ? (int)gisSettings.MaximumTemperatureSettlingTime : defaultTemperatureSettlingTime);
      purgeAction = SalLogger.Create<GisPurge, IGisPurge>(sessionInfo, objectModelName + ".GISPurge");
      purgeDuration = SalLogger.Create<PurgeDuration, IPurgeDuration>(sessionInfo, objectModelName + ".PurgeDuration");
      timeBeforePurge = SalLogger.Create<TimeBeforePurge, ITimeBeforePurge>(sessionInfo, objectModelName + ".TimeBeforePurge");
      purgeRecommendation = SalLogger.Create<PurgeRecommendation, IPurgeRecommendation>(sessionInfo, objectModelName +".PurgeRecommended");
    }

    #region IGisPort Members

    public IGisNeedle Needle => gisNeedle;

    public string GasType
    {
      get
      {
        try
        {
          return objectModelGisPort.GasType;
        }
        catch (Exception exception)
        {
          var exc = new SALGasInjectionException("Cannot get GIS gas type", exception);
          SalLogger.LogException(exc);
          throw exc;
        }
      }
    }

    public string Name
    {
      get
      {
        try
        {
          return objectModelGisPort.PortName;
        }
        catch (Exception exception)
        {
          var exc = new SALGasInjectionException("Cannot get GIS port name", exception);
          SalLogger.LogException(exc);
          throw exc;

        }
      }
    }

    public void EnableTemperatureControl()
    {
      try
      {
        DoEnableTemperatureControl();
      }
      catch (Exception exception)
      {
        var exc = new SALGasInjectionException("Cannot enable GIS temperature control", exception);
        SalLogger.LogException(exc);
        throw exc;
      }
    }

    public void DisableTemperatureControl()
    {
      try
      {
        DoDisableTemperatureControl();
      }
      catch (Exception exception)
      {
        var exc = new SALGasInjectionException("Cannot disable GIS temperature control", exception);
        SalLogger.LogException(exc);
        throw exc;
      }
    }

    public void SetTempatureToSetPoint()
    {
      try
      {
        // Calls the public wrapper, so an enable failure arrives wrapped twice: once as "Cannot
        // enable GIS temperature control" and again by the catch below.
        EnableTemperatureControl();
        var waitForResult = WaitForTemperatureAtSetpoint(temperatureSetPointWaitTimeout);
        // Thrown inside the try, so callers see it as the inner exception of "Cannot set GIS
        // temperature to setpoint value".
        if (waitForResult == WaitForTemperatureAtSetpointResult.Timeout)
        {
          throw new SALGasInjectionException("Maximum wait time exceeded");
        }
        // AtSetpoint means the port was already at setpoint on the first poll, so no settling time
        // is added.
        if (waitForResult == WaitForTemperatureAtSetpointResult.SetpointReached)
        {
          WaitTemperatureSetpointSettlingTime();
        }
      }
      catch (Exception exception)
      {
        var exc = new SALGasInjectionException("Cannot set GIS temperature to setpoint value", exception);
        SalLogger.LogException(exc);
        throw exc;
      }
    }

    public bool IsTemperatureAtSetPoint
    {
      get
      {
        try
        {
          // True only for ActiveAtSetPoint; ActiveRegulating counts as not at setpoint.
          return (GisTemperatureControlState.ActiveAtSetPoint == (objectModelGisPort.GetTemperatureControlState()));
        }
        catch (Exception exception)
        {
          var exc = new SALGasInjectionException("Cannot determine if GIS temperature is at setpoint value", exception);
          SalLogger.LogException(exc);
          throw exc;
        }
      }
    }

    public void Close()
    {
      objectModelGisPort.Close();
    }

    public void Open()
    {
      objectModelGisPort.Open();
    }

    public GisValveState State => objectModelGisPort.GetState();

    /// <summary>
    /// Builds a new Temperature from the raw object model reading on every access.
    /// </summary>
    public Temperature Temperature => new Temperature(objectModelGisPort.GetTemparure());

    public long LifeTime => objectModelGisPort.GetLifeTime();

    public long ExpectedLifeTime => objectModelGisPort.GetExpectedLifeTime();

    #endregion IGisPort Members

    private void DoEnableTemperatureControl()
    {
      GisTemperatureControlState temperatureControlState;
      try
      {
        temperatureControlState = objectModelGisPort.GetTemperatureControlState();
      }
      catch (Exception exception)
      {
        throw new SALGasInjectionException("Cannot get temperature control state", exception);
      }

      // Only Inactive turns the heater on. Both active states already have it running and are left
      // alone. Unavailable or any other value throws.
      switch (temperatureControlState)
      {
        case GisTemperatureControlState.Inactive:
          try
          {
            gisHeater.SetHeaterOn();
          }
          catch (Exception exception)
          {
            throw new SALGasInjectionException("Cannot set heater on", exception);
          }
          break;

        case GisTemperatureControlState.Unavailable:
          throw new SALGasInjectionException("Temperature control system is unavailable");

        case GisTemperatureControlState.ActiveAtSetPoint:
        case GisTemperatureControlState.ActiveRegulating:
          break;
        
        default:
          throw new SALGasInjectionException(String.Format("Unsupported temperature control state '{0}'", temperatureControlState.ToString()));
      }
    }

    public void DoDisableTemperatureControl()
    {
      GisTemperatureControlState temperatureControlState;
      try
      {
        temperatureControlState = objectModelGisPort.GetTemperatureControlState();
      }
      catch (Exception exception)
      {
        throw new SALGasInjectionException("Cannot get temperature control state", exception);
      }

      // The reverse of enabling: only the two active states switch the heater off, and Inactive is
      // already off.
      switch (temperatureControlState)
      {
        case GisTemperatureControlState.ActiveAtSetPoint:
        case GisTemperatureControlState.ActiveRegulating:
          try
          {
            gisHeater.SetHeaterOff();
          }
          catch (Exception exception)
          {
            throw new SALGasInjectionException("Cannot set heater off", exception);
          }
          break;

        case GisTemperatureControlState.Unavailable:
          throw new SALGasInjectionException("Temperature control system is unavailable");

        case GisTemperatureControlState.Inactive:
          break;
        
        default:
          throw new SALGasInjectionException(String.Format("Unsupported temperature control state '{0}'", temperatureControlState.ToString()));
      }
    }

    /// <summary>
    /// Tells a setpoint already held when the wait starts apart from one reached while waiting,
    /// because only the second triggers settling.
    /// </summary>
    private enum WaitForTemperatureAtSetpointResult
    {
      Timeout = 0,
      AtSetpoint = 1,
      SetpointReached = 2
    }

    private WaitForTemperatureAtSetpointResult WaitForTemperatureAtSetpoint(uint waitTimeout)
    {
      // Clamped to 3600 s before converting, e.g. 180 s becomes 180000 ms.
      waitTimeout = Math.Min(maximumAllowedTemperatureSetPointWaitTimeout, waitTimeout);
      uint waitTimoutInMilliseconds = waitTimeout * 1000;
      var result = WaitForTemperatureAtSetpointResult.Timeout;
      // TickCount counts milliseconds; casting the difference below to unsigned keeps the elapsed
      // time correct when the counter wraps.
      var tickBeforeWaiting = Environment.TickCount;
      bool checkAtSetpointBeforeWaiting = true;
      bool continueWaiting = true;
      while (continueWaiting)
      {
        var temperatureControlState = objectModelGisPort.GetTemperatureControlState();
        switch (temperatureControlState)
        {
          case GisTemperatureControlState.ActiveAtSetPoint:
            // Only the very first poll can yield AtSetpoint, because the flag is cleared at the
            // end of every pass.
            if (checkAtSetpointBeforeWaiting)
            {
              result = WaitForTemperatureAtSetpointResult.AtSetpoint;
            }
            else
            {
              result = WaitForTemperatureAtSetpointResult.SetpointReached;
            }
            continueWaiting = false;
            break;

          case GisTemperatureControlState.ActiveRegulating:
            // Sleeps only if another 500 ms still fits within the timeout. With 180000 ms and
            // 179600 ms elapsed, 179600 + 500 is not below 180000, so the wait ends with Timeout
            // and no further poll.
            if ((uint)(Environment.TickCount - tickBeforeWaiting) + sleepIntervalInMilliseconds < waitTimoutInMilliseconds)
            {
              Sleeping.Sleep((int)sleepIntervalInMilliseconds);
            }
            else
            {
              result = WaitForTemperatureAtSetpointResult.Timeout;
              continueWaiting = false;
            }
            break;

          // Inactive or Unavailable at any poll ends the wait with an exception instead of a
          // result.
          case GisTemperatureControlState.Inactive:
            throw new SALGasInjectionException("Temperature control is inactive");

          case GisTemperatureControlState.Unavailable:
            throw new SALGasInjectionException("Temperature control is unavailable");

          default:
            throw new SALGasInjectionException(String.Format("Unsupported temperature control state '{0}'", temperatureControlState.ToString()));
        }
        checkAtSetpointBeforeWaiting = false;
      }
      return result;
    }

    private void WaitTemperatureSetpointSettlingTime()
    {
      if (temperatureSettlingTime != 0)
      {
        // The settling time is in seconds; zero skips the sleep.
        Sleeping.Sleep((int)(temperatureSettlingTime * 1000));
      }
    }

    public IGisPurge Purge => purgeAction;

    public IPurgeDuration PurgeDuration => purgeDuration;

    public ITimeBeforePurge TimeBeforePurge => timeBeforePurge;

    public IPurgeRecommendation PurgeRecommendation => purgeRecommendation;
  }

}
