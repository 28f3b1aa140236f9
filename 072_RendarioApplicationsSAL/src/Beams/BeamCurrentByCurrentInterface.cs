/*
 * Sets a beam current by snapping the requested value to the nearest entry in the beam's
 * "BeamCurrentsList" object and writing that entry as the target of the "BeamCurrent" item. The
 * measured value is read back from the same item.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using System.Collections;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Beams
{
  class BeamCurrentByCurrentInterface
  {
    private const string beamCurrentObjectModelName = "BeamCurrent";
    private const string beamCurrentsListObjectModelName = "BeamCurrentsList";

    ObjectModelControlItemFloat objectModelBeamCurrent;
    OMObjectBeamCurrentsList objectModelBeamCurrentsList;

    internal BeamCurrentByCurrentInterface(ISessionInformation sessionInfo, string beamObjectModelName)
    {
      var name = String.Format("{0}.{1}", beamObjectModelName, beamCurrentsListObjectModelName);
      objectModelBeamCurrentsList = new OMObjectBeamCurrentsList(sessionInfo, name);

      name = String.Format("{0}.{1}", beamObjectModelName, beamCurrentObjectModelName);
      objectModelBeamCurrent = new ObjectModelControlItemFloat(sessionInfo, name);
    }

    /// <summary>
    /// The exact request is never written; only the closest list entry is.
    /// </summary>
    internal void SetBeamCurrent(double beamCurrent)
    {
      double bestMatch = GetBestMatchingBeamCurrent(beamCurrent);
      objectModelBeamCurrent.TargetValue = bestMatch;
    }

    /// <summary>
    /// Linear scan that keeps the first entry with the smallest distance, since ties do not replace
    /// it. With list {1, 3} and request 2, it returns 1. An empty list leaves closestDiffValue at
    /// MaxValue and throws.
    /// </summary>
    private double GetBestMatchingBeamCurrent(double beamCurrent)
    {
      double closestDiffValue = Double.MaxValue;
      double nearestValue = 0.0;
      
      IEnumerator enumerator = objectModelBeamCurrentsList.GetEnumerator();

      while (enumerator.MoveNext())
      {
        double currentValue  = (double) enumerator.Current;
        var diff = Math.Abs( currentValue - beamCurrent );
        if (diff < closestDiffValue)
        {
          nearestValue = currentValue;
          closestDiffValue = diff;
        }
      }
      if (closestDiffValue >= Double.MaxValue)
      {
        throw new SALBeamsException("No beam current available");
      }

      return nearestValue;
    }

    internal double GetBeamCurrentMeasuredValue()
    {
      return objectModelBeamCurrent.ActualValue;
    }
  }
}
