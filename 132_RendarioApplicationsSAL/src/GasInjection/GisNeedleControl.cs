/*
 * Runs all needle moves behind one lock, and each move is a command, then a delay, then a state
 * check. A single move is driven by the needle's DoInsert or DoRetract result.
 * RetractAllGisNeedles takes the needles that are inserted at the start, retracts them one at a
 * time through each needle's own Retract, collects failures, and then checks every port's state.
 * Delays are configured in seconds.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.GasInjection
{
  internal class GisNeedleControl
  {
    private double gisInsertDelayTime = 0;
    private double gisRetractDelayTime = 0;
    private List<IGisPort> gisPortCollection;

    /// <summary>
    /// Shared by every needle of the manager, so only one insert or retract runs at a time.
    /// RetractAllGisNeedles re-enters it on the same thread through a needle's Retract and
    /// RetractNeedle, which C# monitors allow.
    /// </summary>
    private object needleAccessLock = new object();

    public GisNeedleControl(List<IGisPort> gisPortCollection, GisNeedleSettings needleSettings)
    {
      this.gisPortCollection = gisPortCollection;
      gisInsertDelayTime = needleSettings.NeedleInsertDelayTime;
      gisRetractDelayTime = needleSettings.NeedleRetractDelayTime;
    }

    public void InsertNeedle(IGisNeedleInternal needle)
    {
      lock (needleAccessLock)
      {
        // When DoInsert returns false, the method returns without waiting, checking or throwing.
        if (needle.DoInsert())
        {
          WaitAfterNeedleInsert();
          if (needle.State != NeedleState.INSERTED)
          {
            throw new SALGasInjectionException("GIS needle is not inserted");
          }
        }
      }
    }

    public void InsertNeedleToPosition(IGisNeedleInternal needle, String position)
    {
      lock (needleAccessLock)
      {
        if (needle.DoInsertToPosition(position))
        {
          WaitAfterNeedleInsert();
          if (needle.State != NeedleState.INSERTED)
          {
            throw new SALGasInjectionException("GIS needle is not inserted");
          }
        }
      }
    }

    public void RetractNeedle(IGisNeedleInternal needle)
    {
      lock (needleAccessLock)
      {
        // Only a needle that is inserted is commanded; any other state returns silently.
        if (needle.State == NeedleState.INSERTED)
        {
          if (needle.DoRetract())
          {
            WaitAfterNeedleRetract();
            if (needle.State != NeedleState.RETRACTED)
            {
              throw new SALGasInjectionException("GIS needle is not retracted");
            }
          }
        }
      }
    }

    public void RetractAllGisNeedles()
    {
      var insertedGisPorts = new List<IGisPort>();
      var retractfailedGisPorts = new List<IGisPort>();
      lock (needleAccessLock)
      {
        foreach (var port in this.gisPortCollection)
        {
          if (port.Needle.State == NeedleState.INSERTED)
          {
            insertedGisPorts.Add(port);
          }
        }

        bool hasBeenRetracted = false;
        IGisPort gis;
        // Each pass handles the first remaining port that is not NOT_ALLOWED and removes it. The
        // loop ends when the helper returns null, meaning the list is empty or holds only
        // NOT_ALLOWED ports. E.g. with [A NOT_ALLOWED, B INSERTED], B is retracted and removed,
        // then the next pass returns null with A still listed.
        do
        {
          bool retracted;
          gis = TryRetractAnyGisNeedle(insertedGisPorts, retractfailedGisPorts, out retracted);
          if (retracted)
          {
            hasBeenRetracted = true;
          }
          if (gis != null)
          {
            for (int i = 0; i < insertedGisPorts.Count; i++)
            {
              if (insertedGisPorts[i] == gis)
              {
                insertedGisPorts.RemoveAt(i);
                break;
              }
            }
          }
        }
        while (gis != null);

        // One extra retract delay after the whole batch, on top of the delay RetractNeedle already
        // waited for each needle.
        if (hasBeenRetracted)
        {
          WaitAfterNeedleRetract();
        }
      }

      // Failures are reported only after the lock is released, as one message naming every port,
      // e.g. "Could not retract GIS needles for GIS ports: 'P1' 'P2'".
      if (retractfailedGisPorts.Count != 0)
      {
        string message = "Could not retract GIS needles for GIS ports:";
        foreach (GisPort gisPort in retractfailedGisPorts)
        {
          message = String.Format("{0} '{1}'", message, gisPort.Name);
        }
        throw new SALGasInjectionException(message);
      }

      foreach (var gisPort in gisPortCollection)
      {
        NeedleState state = gisPort.Needle.State;
        // UNDEFINED and NOT_ALLOWED only log a warning; any other state except RETRACTED makes the
        // whole call fail.
        if (state == NeedleState.UNDEFINED || state == NeedleState.NOT_ALLOWED)
        {
          SalLogger.LogWarning(String.Format("GIS port '{0}' is not in a usable state. Current state= {1}", gisPort.Name, state));
        }
        else if (state != NeedleState.RETRACTED)
        {
          throw new SALGasInjectionException(String.Format("GIS port '{0}' is not retracted. Current state= {1}", gisPort.Name, state));
        }
      }
    }

    private IGisPort TryRetractAnyGisNeedle(List<IGisPort> retractGisPorts, List<IGisPort> retractFailedGisPorts, out bool hasBeenRetracted)
    {
      hasBeenRetracted = false;
      IGisPort candidateToRetract = null;
      // A port is returned even when its retract failed, so the caller removes it and cannot pick
      // it again forever.
      foreach (var gisPort in retractGisPorts)
      {
        var needle = gisPort.Needle;
        try
        {
          var state = needle.State;
          if (state == NeedleState.NOT_ALLOWED)
          {
            // NOT ALLOWED -> continue with next needle
          }
          else if (state == NeedleState.RETRACTED)
          {
            candidateToRetract = gisPort;
            // Do nothing but return, so one needle needle after the other can be checked for it's status
          }
          else
          {
            candidateToRetract = gisPort;
            try
            {
              needle.Retract();
              hasBeenRetracted = (needle.State != NeedleState.INSERTED);
            }
            catch (Exception)
            {
              retractFailedGisPorts.Add(gisPort);
            }
          }
        }
        catch (Exception)
        {
          candidateToRetract = gisPort;
          retractFailedGisPorts.Add(gisPort);
        }
        if (candidateToRetract != null)
        {
          break;
        }
      }
      
      return candidateToRetract;
    }

    private void WaitAfterNeedleInsert()
    {
      // Seconds are converted to milliseconds and truncated, e.g. 1.5 gives 1500 ms.
      Sleeping.Sleep((int)(gisInsertDelayTime * 1000));
    }

    private void WaitAfterNeedleRetract()
    {
      Sleeping.Sleep((int)(gisRetractDelayTime * 1000));
    }
  }
}
