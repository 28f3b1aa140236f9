namespace Rendario.Applications.SAL.Infrastructure
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using Rendario.Applications.SAL.OM;

  /// <summary>
  /// A class representing a Object Model Parameter Integer
  /// </summary>
  public class ObjectModelParameterInteger : ObjectModelObject, IParameterInteger
  {
    /// <summary>
    /// The actual value of m_eParameterI on the Instrument
    /// </summary>
    private int actualValue;

    /// <summary>
    /// Object containing Lock object for synchronization
    /// </summary>
    protected object lockObject = new object();

    /// <summary>
    /// Stores the Logical Limits of the parameter.
    /// </summary>
    private Limits<int> logicalLimits = new Limits<int>(-100000, 1000000);

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    public ObjectModelParameterInteger(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    /// <param name="lockObject">Lock object for synchronization</param>
    public ObjectModelParameterInteger(ISessionInformation sessionInfo, string objectName, object lockObject)
      : base(sessionInfo, objectName)
    {
      // Passing a lock shared with other parameters serializes their access together. A null lock
      // makes ActualValue throw.
      this.lockObject = lockObject;
    }

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    /// <param name="initialActualValue">The initial ActualValue</param>
    /// <param name="limits">The Logical Limits</param>
    public ObjectModelParameterInteger(ISessionInformation sessionInfo, string objectName, int initialActualValue, Limits<int> limits)
      : base(sessionInfo, objectName)
    {
      // The limits are stored without checking that this initial value lies inside them.
      this.actualValue = initialActualValue;
      this.logicalLimits = limits;
    }

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    /// <param name="initialActualValue">The initial ActualValue</param>
    /// <param name="limits">The Logical Limits</param>
    /// <param name="lockObject">Object containing Lock object for synchronization</param>
    public ObjectModelParameterInteger(ISessionInformation sessionInfo, string objectName, int initialActualValue, Limits<int> limits, object lockObject)
      : this(sessionInfo, objectName, initialActualValue, limits)
    {
      // The chained constructor has already set the value and limits; only the lock is replaced
      // here.
      this.lockObject = lockObject;
    }

    /// <summary>
    /// Raised when the Actual Value of the parameter changes.
    /// Used only when Actual Value can be updated aynschronously (by for example a device).
    /// </summary>
    public event EventHandler<Rendario.EventArgs<int>> ActualValueChanged;

    /// <summary>
    /// Raised when the accessibility of the parameter changes
    /// </summary>
    public event EventHandler<Rendario.EventArgs<AccessType>> AccessibleChanged
    {
      // Handlers passed to add are discarded, so AccessibleChanged never reaches a subscriber.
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
    public event EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.Limits<int>>> LogicalLimitsChanged;

    /// <summary>
    /// Gets or sets the ActualValue of the parameter.
    /// </summary>
    public virtual int ActualValue
    {
      get
      {
        lock (this.lockObject)
        {
          return this.actualValue;
        }
      }

      set
      {
        // The range check runs before the lock is taken, so it reads logicalLimits while the
        // LogicalLimits setter, which does not lock, may be replacing it.
        if (value < this.logicalLimits.Min || value > this.logicalLimits.Max)
        {
          throw new ArgumentOutOfRangeException(string.Format("value {0} not within logical limits (Min:{1} Max:{2})", value, this.logicalLimits.Min, this.logicalLimits.Max));
        }

        // Only a real change raises the event; writing the current value again stays silent.
        bool changed = false;
        lock (this.lockObject)
        {
          if (this.actualValue != value)
          {
            this.actualValue = value;
            changed = true;
          }
        }

        if (changed)
        {
          // The handler runs outside the lock, so it may read ActualValue again without deadlock.
          // The local copy guards against an unsubscribe between the check and the call.
          EventHandler<Rendario.EventArgs<int>> handler = this.ActualValueChanged;
          if (handler != null)
          {
            handler.Invoke(this, new EventArgs<int>(value));
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the LogicalLimits of the ActualValue.
    /// </summary>
    public virtual Limits<int> LogicalLimits
    {
      get { return this.logicalLimits; }

      set
      {
        // An equal Min and Max pair is ignored, so handlers fire only on a real change. The
        // current ActualValue is not checked against the new limits.
        if (value.Max != this.logicalLimits.Max || value.Min != this.logicalLimits.Min)
        {
          this.logicalLimits = value;
          EventHandler<Rendario.EventArgs<Limits<int>>> handler = this.LogicalLimitsChanged;
          if (handler != null)
          {
            // Handlers receive the newly stored limits.
            handler(this, new EventArgs<Limits<int>>(this.logicalLimits));
          }
        }
      }
    }
  }
}
