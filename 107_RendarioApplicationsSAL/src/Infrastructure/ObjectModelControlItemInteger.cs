namespace Rendario.Applications.SAL.Infrastructure
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using Rendario.Applications.SAL.OM;

  /// <summary>
  /// This class implements the control item interface for an integer parameter in the object model
  /// </summary>
  public class ObjectModelControlItemInteger : ObjectModelObject, IControlItemInteger
  {
    /// <summary>
    /// Current target value of control item
    /// </summary>
    private int targetValue;

    /// <summary>
    /// Logical limits of control item
    /// </summary>
    private Limits<int> logicalLimits = new Limits<int>(-1000000, 1000000);

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    public ObjectModelControlItemInteger(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    /// <param name="initialTargetValue">Initial Target value of item</param>
    /// <param name="limits">Limits of item</param>
    public ObjectModelControlItemInteger(ISessionInformation sessionInfo, string objectName, int initialTargetValue, Limits<int> limits)
      : this(sessionInfo, objectName)
    {
      // The limits are stored without checking that this initial value lies inside them.
      this.targetValue = initialTargetValue;
      this.logicalLimits = limits;
    }

    /// <summary>
    /// Raised when the Abortable property has changed
    /// </summary>
    public event EventHandler<Rendario.EventArgs<bool>> AbortableChanged
    {
      // Handlers passed to add are discarded; none of the events in this class ever reach a
      // subscriber.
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
    /// Raised when the TargetValue has changed.
    /// </summary>
    public event EventHandler<Rendario.EventArgs<int>> TargetValueChanged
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
    /// Raised when the ActualValue has changed
    /// </summary>
    public event EventHandler<Rendario.EventArgs<int>> ActualValueChanged
    {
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
    public event EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.Limits<int>>> LogicalLimitsChanged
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
    /// <param name="value">Value to be set as new target value</param>
    /// <param name="type">Type of call, synchronous will return once value is set, async will return immediately</param>
    public void SetTargetValue(int value, CallType type)
    {
    }

    /// <summary>
    /// Gets or sets the target value.
    /// </summary>
    public virtual int TargetValue
    {
      get
      {
        return this.targetValue;
      }

      set
      {
        // Bounds are inclusive: with the default limits, both -1000000 and 1000000 are accepted.
        if (value < this.logicalLimits.Min || value > this.logicalLimits.Max)
        {
          // The single-string constructor of ArgumentOutOfRangeException takes a parameter name,
          // so this formatted text ends up as ParamName, not as the message.
          throw new ArgumentOutOfRangeException(string.Format("value {0} not within logical limits (Min:{1} Max:{2})", value, this.logicalLimits.Min, this.logicalLimits.Max));
        }

        // Assigned silently; ActualValue is unaffected and no event is raised.
        this.targetValue = value;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the value is controllable.
    /// Use to determine whether this value can be changed (or not) via SAL.
    /// </summary>
    public virtual bool IsControllable
    {
      // Always true, so callers can never see this item as read-only.
      get { return true; }
    }

    /// <summary>
    /// Gets the Actual value.
    /// </summary>
    public virtual int ActualValue
    {
      // Always 0, whatever the target value, since no instrument reports a measured value.
      get { return 0; }
    }

    /// <summary>
    /// Gets the LogicalLimits of the ActualValue.
    /// </summary>
    public virtual Limits<int> LogicalLimits
    {
      get
      {
        return this.logicalLimits;
      }
    }
  }
}
