/*
 * Wraps one object model needle. Insert and Retract go through the shared GisNeedleControl, which
 * serializes the move, calls back into DoInsert or DoRetract, and checks State after the
 * configured delay. State changes reported by the object model are raised again with this needle
 * as sender.
 */
using System;
using Common;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.GasInjection
{
  internal class GisNeedle : IGisNeedle, IGisNeedleInternal
  {
    private OMObjectGisNeedle gisNeedleObject;
    private GisNeedleControl gisNeedleControl;

    public GisNeedle(GisNeedleControl needleControl, SessionInformation sessionInfo, string objectModelName)
    {
      gisNeedleControl = needleControl;
      gisNeedleObject = new OMObjectGisNeedle(sessionInfo, objectModelName);
      // Subscribed once in the constructor; each notification is forwarded by the handler below.
      gisNeedleObject.OnStateChanged += GisNeedleObjectOnOnStateChanged;
    }

    public event EventHandler<Rendario.EventArgs<NeedleState>> StateChanged;

    private void GisNeedleObjectOnOnStateChanged(object sender, Rendario.EventArgs<NeedleState> eventArgs)
    {
      // A new event args object carries the same state value, so subscribers see this wrapper, not
      // the object model object, as sender.
      StateChanged?.Invoke(this, new Rendario.EventArgs<NeedleState>(eventArgs.Data));
    }

    public void Insert()
    {
      try
      {
        gisNeedleControl.InsertNeedle(this);
      }
      catch (Exception exception)
      {
        var exc = new SALGasInjectionException("Cannot insert GIS needle", exception);
        SalLogger.LogException(exc);
        throw exc;
      }
    }

    public void Retract()
    {
      try
      {
        gisNeedleControl.RetractNeedle(this);
      }
      catch (Exception exception)
      {
        var exc = new SALGasInjectionException("Cannot retract GIS needle", exception);
        SalLogger.LogException(exc);
        throw exc;
      }
    }

    /// <summary>
    /// Read from the object model on every access; nothing is cached.
    /// </summary>
    public NeedleState State => gisNeedleObject.GetState();

    public bool DoInsert()
    {
      return gisNeedleObject.Insert();
    }

    public bool DoRetract()
    {
      return gisNeedleObject.Retract();
    }

    public bool IsInserted()
    {
      return (State == NeedleState.INSERTED);
    }

    public bool IsRetracted()
    {
      return (State == NeedleState.RETRACTED);
    }

    public bool DoInsertToPosition(string position)
    {
      // Always false, so GisNeedleControl.InsertNeedleToPosition skips its wait and state check
      // for this needle.
      return false;
    }
  }
}
