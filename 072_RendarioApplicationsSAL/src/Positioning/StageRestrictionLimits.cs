/*
 * Placeholder restriction limits that report themselves unavailable. Reading or writing the
 * oversize-wafer flag, and reading CurrentLimits, throws NotSupportedException, so IsAvailable
 * must be checked first. The constructor ignores its session. The change event fires only through
 * the protected virtual OnStageRestrictionLimitsChanged, which a subclass may call.
 */
using System;
using System.Runtime.CompilerServices;
using Rendario.Applications.SAL.Exceptions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
  public class StageRestrictionLimits : IStageRestrictionLimits
  {
    public bool IsAvailable
    {
      get { return false; }
    }

    public bool IsOversizeWaferPresent
    {
      get
      {
        throw new System.NotSupportedException();
      }
      set
      {
        throw new System.NotSupportedException();
      }
    }

    public Limit<Point<Length>> CurrentLimits
    {
      get
      {
        throw new NotSupportedException();
      }
    }

    public event EventHandler StageRestrictionLimitsChanged;

    public StageRestrictionLimits(ISessionInformation sessionInfo)
    {
    }

    protected virtual void OnStageRestrictionLimitsChanged()
    {
      // The null-conditional Invoke reads the event once, so raising it with no subscribers does
      // nothing.
      this.StageRestrictionLimitsChanged?.Invoke(this, EventArgs.Empty);
    }
  }
}
