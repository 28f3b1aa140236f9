/*
 * Drives a multi-position GIS nozzle through its object model object, which supports inserting,
 * retracting, moving to named stored positions and editing coordinates. Insert, Retract and
 * InsertToPosition pass this nozzle to GisNeedleControl. The Do... methods send the object model
 * command, wait up to the configured timeout for the target state, and throw if that state is not
 * reached. State changes from the object model are raised again with this nozzle as sender. In the
 * public wrappers, a SALException passes through unchanged, a COMException is wrapped, logged and
 * rethrown, and any other exception propagates as is.
 */
using System;
using System.Collections.Generic;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
  class MultiGisNozzle : IGisNeedleInternal, IGisNeedle, IMultiGisNeedlePositioning, IIsAvailable
  {
    public MultiGisNozzle(GisNeedleControl needleControl
                          , SessionInformation sessionInfo
                          , MultiGisSettings multigisSettings
                          , string objectModelName)
    {
      gisNeedleControl = needleControl;

      multigisNozzleObject = new OMObjectMultiGisNozzle(sessionInfo, objectModelName);

      // The handler is attached for the nozzle's whole lifetime; nothing here detaches it.
      multigisNozzleObject.OnStateChanged += MultigisNozzleObjectOnOnStateChanged;

      // Timeouts are in seconds, and each defaults to 60 unless its settings flag is set.
      insertTimeout = multigisSettings.IsInsertTimeoutSet ? (int)multigisSettings.InsertTimeout : defaultInsertTimeout;
      retractTimeout = multigisSettings.IsRetractTimeoutSet ? (int)multigisSettings.RetractTimeout : defaultRetractTimeout;
    }

    public event EventHandler<EventArgs<NeedleState>> StateChanged;    

    private void MultigisNozzleObjectOnOnStateChanged(object sender, EventArgs<NeedleState> eventArgs)
    {
      // The null check avoids a NullReferenceException when nobody has subscribed; a new EventArgs
      // carrying the same Data is raised with this object as sender.
      if (StateChanged != null)
        StateChanged(this, new EventArgs<NeedleState>(eventArgs.Data));
    }

    public void Insert()
    {
      try
      {
        gisNeedleControl.InsertNeedle(this);
      }
      catch( SALException)
      {
        throw;
      }
      catch( System.Runtime.InteropServices.COMException y)
      {
        var salException = new SALGasInjectionException( "Cannot insert MultiGIS nozzle", y);
        SalLogger.LogException( salException, "");
        throw salException;
      }
    }

    public void Retract()
    {
      try
      {
        gisNeedleControl.RetractNeedle(this);
      }
      catch( SALException)
      {
        throw;
      }
      catch (System.Runtime.InteropServices.COMException y)
      {
        var salException = new SALGasInjectionException("Cannot retract MultiGIS nozzle", y);
        SalLogger.LogException(salException, "");
        throw salException;
      }        
    }

    public NeedleState State
    {
      get { return multigisNozzleObject.GetState(); }
    }

    /// <summary>
    /// With the default timeout, 60 seconds becomes a 60000 ms wait. The return value reads State
    /// again after the wait, so it can still be false if the state changes again in that moment.
    /// </summary>
    public bool DoInsert()
    {
      multigisNozzleObject.Insert();

      int timeoutMillisec = insertTimeout * 1000;
      
      if( multigisNozzleObject.WaitForState( NeedleState.Inserted, timeoutMillisec) != NeedleState.Inserted)
      {
        throw new SALGasInjectionException( "MultiGIS nozzle is not inserted");
      }

      return IsInserted();
    }

    public bool DoRetract()
    {
      multigisNozzleObject.Retract();

      int timeoutMillisec = retractTimeout * 1000;
      
      if( multigisNozzleObject.WaitForState( NeedleState.Retracted, timeoutMillisec) != NeedleState.Retracted)
      {
        throw new SALGasInjectionException( "MultiGIS nozzle is not retracted");
      }

      return IsRetracted();
    }
    
    public bool IsInserted()
    {
      return State == NeedleState.Inserted;
    }

    public bool IsRetracted()
    {
      return State == NeedleState.Retracted;
    }
    
    public void InsertToPosition( string positionName)
    {
      try
      {
        gisNeedleControl.InsertNeedleToPosition( this, positionName);
      }
      catch( SALException)
      {
        throw;
      }
      catch (System.Runtime.InteropServices.COMException y)
      {
        var salException = new SALGasInjectionException("Cannot retract MultiGIS nozzle", y);
        SalLogger.LogException(salException, "");
        throw salException;
      }
    }

    /// <summary>
    /// Uses the same insert timeout and the same Inserted target state as a plain insert.
    /// </summary>
    public bool DoInsertToPosition( string positionName)
    {
      multigisNozzleObject.InsertToPosition( positionName);

      int timeoutMillisec = insertTimeout * 1000;
      
      if( multigisNozzleObject.WaitForState( NeedleState.Inserted, timeoutMillisec) != NeedleState.Inserted)
      {
        throw new SALGasInjectionException("MultiGIS nozzle is not inserted");
      }

      return IsInserted();
    }   
    
    public List<string> PositionNames
    {
      get 
      {
        try
        {
          return multigisNozzleObject.PositionNames;
        }
        catch( SALException)
        {
          throw;
        }
        catch( System.Runtime.InteropServices.COMException y)
        {
          // The COM error text is added to the message and also kept as the inner exception.
          var salException = new SALGasInjectionException( "Cannot get stored positions for the MultiChem. The following error occurred:" + y.Message, y);
          SalLogger.LogException( salException, "");
          throw salException;
        }
      }
    }

    public string PositionName
    {
      get
      {
        try
        {
          return multigisNozzleObject.PositionName;
        }
        catch( SALException)
        {
          throw;
        }
        catch( System.Runtime.InteropServices.COMException y)
        {
          var salException = new SALGasInjectionException( "Cannot get actual position name for the MultiChem. The following error occurred:" + y.Message, y);
          SalLogger.LogException( salException, "");
          throw salException;
        } 
      }      
    }
    
    /// <summary>
    /// Because this is an explicit interface implementation, availability can only be read through
    /// an IIsAvailable reference.
    /// </summary>
    bool IIsAvailable.IsAvailable
    {
      get { return multigisNozzleObject.AreMgisPositionsAvailable; }
    }

    /// <summary>
    /// The coordinate properties and the two position methods below pass straight to the object
    /// model, with no exception wrapping or logging.
    /// </summary>
    public MultiGisNeedleCoordinates NeedlePositionCoordinatesRaw
    {
      get
      {
        return multigisNozzleObject.NeedlePositionCoordinatesRaw;
      }
      set
      {
        multigisNozzleObject.NeedlePositionCoordinatesRaw = value;
      }
    }

    public MultiGisNeedleCoordinates NeedlePositionCoordinatesEBeam
    {
      get
      {
        return multigisNozzleObject.NeedlePositionCoordinatesEBeam;
      }
      set
      {
        multigisNozzleObject.NeedlePositionCoordinatesEBeam = value;
      }
    }

    public MultiGisNeedleCoordinates NeedlePositionCoordinatesIBeam
    {
      get
      {
        return multigisNozzleObject.NeedlePositionCoordinatesIBeam;
      }
      set
      {
        multigisNozzleObject.NeedlePositionCoordinatesIBeam = value;
      }
    }

    public void SaveNeedlePosition( string positionName)
    {
      multigisNozzleObject.SaveNeedlePosition( positionName);
    }
    
    public void MoveToNozzlePosition( string positionName)
    {
      multigisNozzleObject.MoveToNozzlePosition( positionName);
    }

    private GisNeedleControl gisNeedleControl;
    
    private OMObjectMultiGisNozzle multigisNozzleObject;

    private int retractTimeout;

    private const int defaultRetractTimeout = 60;

    private int insertTimeout;

    private const int defaultInsertTimeout = 60;

  }
}
