/*
 * Provides placeholder implementations of the partial-wafer interface and the older quarter-wafer
 * interface. Both classes ignore their constructor arguments, keep no state, report themselves
 * unavailable, and return a fixed invalid wafer type, null geometry and null offsets. Callers
 * should check IsAvailable before relying on any other member. The change events can be raised
 * only through the protected On... methods, and nothing in either class calls them.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Positioning;
using Rendario.Applications.SAL.Exceptions;
using Rendario.AppliedMath.Shape;


namespace Rendario.Applications.SAL.Positioning
{
  /// <summary>
  /// Used to combine WaferType setting and specimen stage datum setting to one feature 
  /// </summary>
  public class PartialWafer : IPartialWafer2
  {
    #region Constructor
    /// <summary>
    /// Both arguments are discarded, so the object behaves the same whatever session or positioning
    /// it is given.
    /// </summary>
    public PartialWafer(ISessionInformation sessionInformation, IPosition positioning)
    {
    }
    #endregion
    
    #region IPartialWafer Members
    public bool IsAvailable
    {
      get
      {
        return false;
      }
    }
    
    /// <summary>
    /// Each read builds a new SiliconWaferType with WaferShape.NotSpecified and the fixed number
    /// 300, so two reads are separate instances.
    /// </summary>
    public SiliconWaferType WaferType
    {
      get
      {
        // invalid type
        return new SiliconWaferType(WaferShape.NotSpecified, 300);
      }      
    }
    
    public event EventHandler<Rendario.EventArgs<SiliconWaferType>> WaferTypeChanged;

    public PartialCircleGeometry PartialWaferGeometry => null;

    /// <summary>
    /// Copies the delegate to a local before the null check, so a handler removed between the check
    /// and the call cannot cause a null invocation.
    /// </summary>
    protected void OnWaferTypeChanged(SiliconWaferType value)
    {
      EventHandler<Rendario.EventArgs<SiliconWaferType>> e = WaferTypeChanged;
      if (e != null)
        e(this, new Rendario.EventArgs<SiliconWaferType>(value));
    }
    /// <summary>
    /// All three offsets are null rather than zero lengths, so callers must handle null.
    /// </summary>
    public Length PartialWaferSpecimenOffsetX => null;
    public Length PartialWaferSpecimenOffsetY => null;
    public Length PartialWaferSpecimenOffsetZ => null;
    #endregion
  }

  /// <summary>
  /// The false argument makes using this type a warning rather than a build error, so older clients
  /// still build against it.
  /// </summary>
  [Obsolete ("This interface is deprecated and exists only to be able to run older clients against a new server. "
    + "Use IPartialWafer2 instead.", false)]
  public class QuarterWafer : IQuarterWafer
  {

    #region Constructor
    public QuarterWafer(ISessionInformation sessionInformation, IPosition positioning)
    {
    }
    #endregion

    #region IQuarterWafer Members

    public bool IsAvailable
    {
      get { return false; }
    }

    [System.Obsolete]
    public WaferType WaferType
    {
      // Always returns WaferType.Inactive, in line with IsAvailable being false.
      get 
      { 
        // invalid type
        return WaferType.Inactive;
      }      
    }

    public event EventHandler<EventArgs<WaferType>> WaferTypeChanged;

    public QuarterCircleGeometry QuarterWaferGeometry => null;

    /// <summary>
    /// Uses the same copy-then-check pattern as PartialWafer.OnWaferTypeChanged.
    /// </summary>
    protected void OnWaferTypeChanged(WaferType value)
    {
      EventHandler<EventArgs<WaferType>> e = WaferTypeChanged;
      if (e != null)
        e(this, new EventArgs<WaferType>(value));
    }

    public Length QuarterWaferSpecimenOffsetX => null;

    public Length QuarterWaferSpecimenOffsetY => null;
    public Length QuarterWaferSpecimenOffsetZ => null;

    #endregion
  }
}
