/*
 * Wraps one gas injection port object so callers can read its gas type, name, state, temperature
 * and lifetime, and drive its heater toward a temperature setpoint. The constructor derives the
 * needle, heater and purge objects from the port's object model name by appending a suffix, and
 * reads wait and settling times from settings with fallbacks. Public operations wrap any failure
 * in SALGasInjectionException, log it and rethrow it, while the private helpers throw unlogged
 * exceptions for the public wrappers to catch. Reaching the setpoint runs in a fixed order: enable
 * heating, poll the control state until it is at setpoint or times out, then wait the settling
 * time only if the setpoint was reached during the wait. GisPortCollection is a plain list of
 * ports.
 */
using Rendario.Applications.SAL.Infrastructure;

using Rendario.Common.Quantities;

using System;

namespace Rendario.Applications.SAL.GasInjection
{
  class GisPort : IGisPort, ISinglePortGis
  {
    public GisPort( GisNeedleControl gisNeedleControl,
                    SessionInformation sessionInfo,
                    global::Rendario.Applications.SAL.Infrastructure.GisSettings gisSettings,
                    string objectModelName)
    {
      objectModelGisPort = new OMObjectGisPort( sessionInfo, objectModelName);
      
      // Child names are the port name plus a dotted suffix, so a port named "X" gives "X.Needle"
      // and "X.Heater"; the purge objects below follow the same pattern.
      string objectModelNameNeedle = string.Format( "{0}.{1}", objectModelName, gisNeedleObjectModelName);
      gisNeedle = SalLogger.Create<GisNeedle, IGisNeedle>( gisNeedleControl, sessionInfo, objectModelNameNeedle);
      
      string objectModelNameHeater = string.Format( "{0}.{1}", objectModelName, gisHeaterObjectModelName);
      gisHeater = new GisHeater( sessionInfo, objectModelNameHeater);
      
      // A settings value is used only when its Is...Set flag is true; otherwise the wait is 180
      // seconds and the settling time is 0, which skips the settling sleep.
      temperatureSetPointWaitTimeout = gisSettings.IsTemperatureSetpointWaitTimeoutSet ? gisSettings.TemperatureSetpointWaitTimeout : defaultTemperatureSetPointWaitTimeout;
      temperatureSettlingTime        = gisSettings.IsMaximumTemperatureSettlingTimeSet ? gisSettings.MaximumTemperatureSettlingTime : defaultTemperatureSettlingTime;
      
      purgeAction = SalLogger.Create<GisPurge, IGisPurge>(sessionInfo, objectModelName + ".GISPurge");
      purgeDuration = SalLogger.Create<PurgeDuration, IPurgeDuration>(sessionInfo, objectModelName + ".PurgeDuration");
      timeBeforePurge = SalLogger.Create<TimeBeforePurge, ITimeBeforePurge>(sessionInfo, objectModelName + ".TimeBeforePurge");
      purgeRecommendation = SalLogger.Create<PurgeRecommendation, IPurgeRecommendation>(sessionInfo, objectModelName+".PurgeRecommended");
    }

    public virtual IGisNeedle Needle { get { return gisNeedle; } }
    public string GasType
    {
      get
      {
        try
        {
          return objectModelGisPort.GasType;
        }
        catch( Exception gisException)
        {
          // The original exception becomes the inner exception, and the wrapper, not the original,
          // is logged and thrown.
          var gasException = new SALGasInjectionException( "Cannot get GIS gas type", gisException);
          SalLogger.LogException( gasException, "");
          throw gasException;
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
        catch( Exception gisException)
        {
          var gasException = new SALGasInjectionException( "Cannot get GIS port name", gisException);
          SalLogger.LogException( gasException, "");
          throw gasException;
        }
      }
    }

    public void EnableTemperatureControl()
    {
      try
      {
        DoEnableTemperatureControl();
      }
      catch( Exception gisException)
      {
        var gasException = new SALGasInjectionException( "Cannot enable GIS temperature control", gisException);
        SalLogger.LogException( gasException, "");
        throw gasException;
      }

    }

    public void DisableTemperatureControl()
    {
      try
      {
        DoDisableTemperatureControl();
      }
      catch( Exception gisException)
      {
        var gasException = new SALGasInjectionException( "Cannot disable GIS temperature control", gisException);
        SalLogger.LogException( gasException, "");
        throw gasException;
      }
    }

    public void SetTempatureToSetPoint()
    {
      try
      {
        EnableTemperatureControl();

        // Any exception thrown inside this try, including the timeout below and failures already
        // wrapped and logged by EnableTemperatureControl, is wrapped and logged again by the
        // catch.
        WaitForTemperatureAtSetpointResult result = WaitForTemperatureAtSetpoint( temperatureSetPointWaitTimeout);

        if( result == WaitForTemperatureAtSetpointResult.Timeout)
        {
          throw new SALGasInjectionException( "Maximum wait time exceeded");
        }

        // An AtSetpoint result means the port was already at its setpoint on the first poll, so
        // the settling wait is skipped.
        if( result == WaitForTemperatureAtSetpointResult.SetpointReached)
        {
          WaitTemperatureSetpointSettlingTime();
        }
      }
      catch( Exception gisException)
      {
        var gasException = new SALGasInjectionException( "Cannot set GIS temperature to setpoint value", gisException);
        SalLogger.LogException( gasException, "");
        throw gasException;
      }
    }

    public bool IsTemperatureAtSetPoint
    {
      get
      {
        try
        {
          // Only ActiveAtSetPoint counts; ActiveRegulating, where the heater is still working
          // toward the setpoint, gives false.
          return objectModelGisPort.GetTemperatureControlState() == GisTemperatureControlState.ActiveAtSetPoint;
        }
        catch( Exception gisException)
        {
          var gasException = new SALGasInjectionException( "Cannot determine if GIS temperature is at setpoint value", gisException);
          SalLogger.LogException( gasException, "");
          throw gasException;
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

    /// <summary>
    /// This property and the ones after it are not wrapped, so object model failures reach the
    /// caller unchanged and are not logged here.
    /// </summary>
    public GisValveState State
    {
      get
      {
        return objectModelGisPort.GetState();
      }
    }

    public Temperature Temperature
    {
      get
      {
        return new Temperature( objectModelGisPort.GetTemparure());
      }
    }

    public long LifeTime
    {
      get
      {
        return objectModelGisPort.GetLifeTime();
      }
    }

    public long ExpectedLifeTime
    {
      get
      {
        return objectModelGisPort.GetExpectedLifeTime();
      }
    }

    /// <summary>
    /// Switches the heater on only when control is Inactive; both active states are left as they
    /// are, so repeated calls do nothing more, and Unavailable or any other state throws.
    /// </summary>
    private void DoEnableTemperatureControl()
    {
      GisTemperatureControlState temperatureControlState;

      try
      {
        temperatureControlState = objectModelGisPort.GetTemperatureControlState();
      }
      catch( Exception omException)
      {
        throw new SALGasInjectionException( "Cannot get temperature control state", omException);
      }

      switch( temperatureControlState)
      {
        case GisTemperatureControlState.Inactive:
        {
          try
          {
            gisHeater.SetHeaterOn();
          }
          catch( Exception omException)
          {
            throw new SALGasInjectionException( "Cannot set heater on", omException);
          }
          break;
        }
        case GisTemperatureControlState.Unavailable:
        {
          throw new SALGasInjectionException( "Temperature control system is unavailable");
        }
        // A switch section's position does not affect matching, so this default catches only enum
        // values not listed in any case, even though the active cases come after it.
        default:
        {
          throw new SALGasInjectionException( string.Format( "Unsupported temperature control state '{0}'", temperatureControlState.ToString()));
        }
        case GisTemperatureControlState.ActiveAtSetPoint:
        case GisTemperatureControlState.ActiveRegulating:
        {
          break;
        }
      }

    }
    /// <summary>
    /// The mirror of DoEnableTemperatureControl: the heater is switched off only from an active
    /// state, and Inactive is left alone. Because it is public, direct callers get unwrapped,
    /// unlogged exceptions.
    /// </summary>
    public void DoDisableTemperatureControl()
    {
      GisTemperatureControlState temperatureControlState;
      
      try
      {
        temperatureControlState = objectModelGisPort.GetTemperatureControlState();
      }
      catch(Exception omException)
      {
        throw new SALGasInjectionException( "Cannot get temperature control state", omException);
      }
      
      switch( temperatureControlState)
      {        
        case GisTemperatureControlState.ActiveAtSetPoint:
        case GisTemperatureControlState.ActiveRegulating:
        {
          try
          {          
            gisHeater.SetHeaterOff();
          }
          catch( Exception omException)
          {
            throw new SALGasInjectionException( "Cannot set heater off", omException);
          }
          break;
        }
        case GisTemperatureControlState.Unavailable:
        {
          throw new SALGasInjectionException("Temperature control system is unavailable");
        }
        default:
        {
          throw new SALGasInjectionException( string.Format( "Unsupported temperature control state '{0}'", temperatureControlState.ToString()));
        }
        case GisTemperatureControlState.Inactive:
        {
          break;
        }   
      }
    }

    /// <summary>
    /// Polls the control state about every 500 ms until it reports ActiveAtSetPoint or the timeout
    /// runs out. It throws for Inactive, Unavailable or unknown states, and the caller wraps those
    /// exceptions.
    /// </summary>
    private WaitForTemperatureAtSetpointResult WaitForTemperatureAtSetpoint( uint waitTimeout)
    {
      // The timeout is capped at 3600 seconds, so the millisecond value is at most 3,600,000 and
      // fits in a uint. For example, the default 180 becomes 180000 ms.
      waitTimeout = Math.Min( maximumAllowedTemperatureSetPointWaitTimeout, waitTimeout);
      uint waitTimeoutMilliseconds = waitTimeout * 1000;

      WaitForTemperatureAtSetpointResult result = WaitForTemperatureAtSetpointResult.Timeout;
      
      int tickCountAtStart = Environment.TickCount;

      bool temperatureWasAtSetpointInitially = true;

      bool keepTrying = true ;

      while( keepTrying)
      {
        GisTemperatureControlState temperatureControlState = objectModelGisPort.GetTemperatureControlState();  

        switch( temperatureControlState)
        {        
          case GisTemperatureControlState.ActiveAtSetPoint:
          {
            // The result is AtSetpoint only when the setpoint shows on the first poll, and
            // SetpointReached when it appears after one or more sleeps.
            result = temperatureWasAtSetpointInitially ? WaitForTemperatureAtSetpointResult.AtSetpoint 
                                                       : WaitForTemperatureAtSetpointResult.SetpointReached ;
            keepTrying = false;
            break;
          }
          case GisTemperatureControlState.ActiveRegulating:
          {
            // Subtracting int tick counts and casting to uint gives the elapsed milliseconds even
            // if Environment.TickCount wraps past int.MaxValue. With a 180000 ms limit, an elapsed
            // time of 179600 gives 180100, which is not less than the limit, so the wait times out
            // instead of sleeping past it. A timeout of 0 times out on the first regulating poll.
            if( unchecked((uint)(Environment.TickCount - tickCountAtStart)) + 500 < waitTimeoutMilliseconds)
            {
              Sleeping.Sleep( 500, 459, "WaitForTemperatureAtSetpoint");
            }
            else
            {
              result = WaitForTemperatureAtSetpointResult.Timeout;
              keepTrying = false;
            }
            
            break;
          }
          case GisTemperatureControlState.Inactive:
          {
            throw new SALGasInjectionException( "Temperature control is inactive");
          }
          case GisTemperatureControlState.Unavailable:
          {
            throw new SALGasInjectionException( "Temperature control is unavailable");
          }
          default:
          {
            throw new SALGasInjectionException( string.Format( "Unsupported temperature control state '{0}'", temperatureControlState.ToString()));
          }
        }        
        
        // This is cleared after every poll, so only the first reading can produce AtSetpoint.
        temperatureWasAtSetpointInitially = false;

      }
      
      return result;
    }

    private void WaitTemperatureSetpointSettlingTime()
    {
      if( temperatureSettlingTime != 0)
      {
        // The settling time is in seconds and is converted to milliseconds, so 5 becomes 5000 ms.
        Sleeping.Sleep( (int)temperatureSettlingTime*1000, 495, "WaitTemperatureSetpointSettlingTime");
      }
    }
    
    public IGisPurge Purge { get { return purgeAction; } }
    public IPurgeDuration PurgeDuration { get { return purgeDuration; } }
    public ITimeBeforePurge TimeBeforePurge { get { return timeBeforePurge; } }
    public IPurgeRecommendation PurgeRecommendation { get { return purgeRecommendation; } }

    /// <summary>
    /// Timeout is also the initial value in the wait loop. It is returned only when the regulating
    /// branch runs out of time.
    /// </summary>
    private enum WaitForTemperatureAtSetpointResult
    {
      Timeout,
      AtSetpoint,
      SetpointReached
    }

    /// <summary>
    /// Times are in seconds and are converted to milliseconds where they are used.
    /// </summary>
    private const uint defaultTemperatureSetPointWaitTimeout = 180;
    private const uint defaultTemperatureSettlingTime        = 0;
    private const uint maximumAllowedTemperatureSetPointWaitTimeout = 3600;
    private uint temperatureSetPointWaitTimeout;
    private uint temperatureSettlingTime;

    private OMObjectGisPort objectModelGisPort;
    private IGisNeedle      gisNeedle;
    private GisHeater       gisHeater;
    private IGisPurge       purgeAction;
    private IPurgeDuration purgeDuration;
    private ITimeBeforePurge timeBeforePurge;
    private IPurgeRecommendation purgeRecommendation;
    private const string gisNeedleObjectModelName = "Needle";
    private const string gisHeaterObjectModelName = "Heater";
  }
  
  /// <summary>
  /// Adds no behavior to List&lt;IGisPort&gt;; it exists only as a named collection type.
  /// </summary>
  class GisPortCollection : System.Collections.Generic.List<IGisPort> 
  {
    public GisPortCollection() : base()
    {         
    }
  }
}
