namespace Rendario.Applications.SAL.Infrastructure
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Windows;

  /// <summary>
  /// A class representing a Object Model control item with to float Parameters
  /// </summary>
  public class ObjectModelControlItemFloatPair : ObjectModelObject
  {
    /// <summary>
    /// TargetValue is a value that the the user can change.
    /// (m_eParameterI) on the Instrument.
    /// Used with persisting the data.
    /// </summary>
    public Point targetValue = new Point(0.0, 0.0);

    /// <summary>
    /// Represents the LogicalLimits of the target value. It is a read-only limit that must be defined on construction.
    /// (m_eStateParameterI) on the Instrument.
    /// Used with persisting the data.
    /// </summary>
    private Limits<Point> logicalLimits = new Limits<Point>(new Point(-1000000.0, -1000000.0), new Point(100000.0, 100000.0));

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    /// <param name="firstName">The name of the first value accessed</param>
    /// <param name="secondName">The name of the second value accessed</param>
    public ObjectModelControlItemFloatPair(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
      : base(sessionInfo, objectName)
    {
    }

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Name of Object</param>
    public ObjectModelControlItemFloatPair(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Name of Object</param>
    /// <param name="initialTargetvalue">Initial Target value of item</param>
    /// <param name="limits">Limits of item</param>
    public ObjectModelControlItemFloatPair(ISessionInformation sessionInfo, string objectName, Point initialTargetvalue, Limits<Point> limits)
      : base(sessionInfo, objectName)
    {
      // The limits are stored without checking that this initial value lies inside them, so
      // TargetValue can start outside the range its setter would accept.
      this.targetValue = initialTargetvalue;
      this.logicalLimits = limits;
    }

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    /// <param name="firstName">The name of the first value accessed</param>
    /// <param name="secondName">The name of the second value accessed</param>
    /// <param name="initialTargetvalue">Initial Target value of item</param>
    /// <param name="limits">Limits of item</param>
    public ObjectModelControlItemFloatPair(ISessionInformation sessionInfo, string objectName, string firstName, string secondName, Point initialTargetvalue, Limits<Point> limits)
      : this(sessionInfo, objectName, firstName, secondName)
    {
      // The firstName and secondName arguments go no further than the chained constructor, which
      // ignores them, so they have no effect on this item.
      this.targetValue = initialTargetvalue;
      this.logicalLimits = limits;
    }

    /// <summary>
    /// Raised when the TargetValue has changed (by Some Outside Source, For Example MeasuredValueChanged).
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "need to fix in SAL2.0")]
    public event EventHandler<Rendario.EventArgs<Point>> TargetValueChanged
    {
      // Handlers passed to add are discarded, so subscribers to TargetValueChanged are never
      // called.
      add
      {
      }

      remove
      {
      }
    }

    /// <summary>
    /// Raised when the ActualValue has changed in some way.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "need to fix in SAL2.0")]
    public event EventHandler<Rendario.EventArgs<Point>> MeasuredValueChanged
    {
      // Subscribing to MeasuredValueChanged stores nothing and nothing ever raises it.
      add
      {
      }

      remove
      {
      }
    }

    /// <summary>
    /// Raised when the LogicalLimits of the parameter changes
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "need to fix in SAL2.0")]
    public event EventHandler<Rendario.EventArgs<Limits<Point>>> LogicalLimitsChanged
    {
      // The limits are fixed after construction, so this event never has a reason to fire and
      // keeps no handlers.
      add
      {
      }

      remove
      {
      }
    }

    /// <summary>
    /// Raised when the ActualValue has changed
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "need to fix in SAL2.0")]
    public event EventHandler<Rendario.EventArgs<Point>> ActualValueChanged
    {
      // ActualValue mirrors targetValue, but setting TargetValue raises nothing here, so handlers
      // added to ActualValueChanged are never called.
      add
      {
      }

      remove
      {
      }
    }

    /// <summary>
    /// Raised when the Abortable property has changed
    /// </summary>
    public event EventHandler<Rendario.EventArgs<bool>> AbortableChanged
    {
      // The add and remove accessors keep no handlers, so the Abortable, Error, Finished and
      // Controllable events never reach a subscriber.
      add
      {
      }

      remove
      {
      }
    }

    /// <summary>
    /// Raised when an error is raised during operation of the Changer.
    /// </summary>
    public event EventHandler<Rendario.EventArgs<int>> Error
    {
      add
      {
      }
      remove
      {
      }
    }

    /// <summary>
    /// Raised when the operation has completed and the flag should be reset (if required).
    /// </summary>
    public event EventHandler Finished
    {
      add
      {
      }

      remove
      {
      }
    }

    /// <summary>
    /// Raised when the IsControllable property changes.
    /// </summary>
    public event EventHandler<Rendario.EventArgs<bool>> ControllableChanged
    {
      add
      {
      }

      remove
      {
      }
    }

    /// <summary>
    /// Sets the target value.
    /// </summary>
    /// <param name="firstValue">First target coordinate in case of success.</param>
    /// <param name="secondValue">Second target coordinate in case of success.</param>
    /// <param name="type">While synchronous calls return only in case of success, asynchronous ones return immediately.</param>
    public void SetTargetValue(double firstValue, double secondValue, CallType type)
    {
    }

    /// <summary>
    /// Gets or sets the target value.
    /// </summary>
    public virtual Point TargetValue
    {
      // Returns the stored target value unchanged.
      get
      {
        return this.targetValue;
      }

      set
      {
        // The bounds are inclusive per axis: with the default limits, (100000, -1000000) is
        // accepted and (100000.1, 0) throws. A NaN coordinate fails every comparison and is
        // accepted.
        if (value.X < this.logicalLimits.Min.X || value.Y < this.logicalLimits.Min.Y || value.X > this.logicalLimits.Max.X || value.Y > this.logicalLimits.Max.Y)
        {
          // The single-string constructor of ArgumentOutOfRangeException takes a parameter name,
          // so this text ends up as ParamName, not as the message.
          throw new ArgumentOutOfRangeException("Given point is out of range.");
        }

        // Assigned silently; no change event is raised even when the value differs.
        this.targetValue = value;
      }
    }

    /// <summary>
    /// Gets or sets the Actual value.
    /// </summary>
    public virtual Point ActualValue
    {
      get
      {
        // With nothing attached, the actual value is whatever target value was last accepted or
        // given at construction.
        return this.targetValue;
      }
    }

    /// <summary>
    /// Gets the LogicalLimits of the ActualValue.
    /// </summary>
    public virtual Limits<Point> LogicalLimits
    {
      get
      {
        return this.logicalLimits;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the value is controllable.
    /// Use to determine whether this value can be changed (or not) via SAL.
    /// </summary>
    public virtual bool IsControllable
    {
      get
      {
        // Always true, so callers can never see this item as read-only.
        return true;
      }
    }

    /// <summary>
    /// Gets the Sensitivity.
    /// </summary>
    public virtual Point Sensitivity
    {
      get
      {
        // A fixed step of 0.1 on both axes, independent of the limits.
        return new Point(0.1, 0.1);
      }
    }
  }
}
