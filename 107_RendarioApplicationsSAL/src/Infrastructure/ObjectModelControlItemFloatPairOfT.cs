namespace Rendario.Applications.SAL.Infrastructure
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using Rendario.Applications.SAL.OM;
  using Rendario.Common.Quantities;

  /// <summary>
  /// A class representing a Object Model control item with to float Parameters
  /// </summary>
  public class ObjectModelControlItemFloatPair<T> : ObjectModelObject
    where T : Rendario.Common.Quantities.Quantity, new()
  {
    /// <summary>
    /// a private cache of a Quantity object.
    /// </summary>
    private static new T cache = new T();

    /// <summary>
    /// TargetValue is a value that the the user can change.
    /// (m_eParameterI) on the Instrument.
    /// Used with persisting the data.
    /// </summary>
    public Point<T> targetValue = new Point<T>((T)Rendario.Common.Quantities.DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, 0.0), (T)Rendario.Common.Quantities.DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, 0.0));

    /// <summary>
    /// Represents the LogicalLimits of the target value. It is a read-only limit that must be defined on construction.
    /// (m_eStateParameterI) on the Instrument.
    /// Used with persisting the data.
    /// </summary>
    private Limits<Point<T>> logicalLimits = new Limits<Point<T>>(new Point<T>((T)Rendario.Common.Quantities.DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, -1000000.0), (T)Rendario.Common.Quantities.DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, -1000000.0)), new Point<T>((T)Rendario.Common.Quantities.DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, 100000.0), (T)Rendario.Common.Quantities.DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, 100000.0)));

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
    public ObjectModelControlItemFloatPair(ISessionInformation sessionInfo, string objectName, Point<T> initialTargetvalue, Limits<Point<T>> limits)
      : base(sessionInfo, objectName)
    {
      // The limits are stored without checking that this initial value lies inside them.
      this.targetValue = initialTargetvalue;
      this.logicalLimits = limits;
    }

    /// <summary>
    /// Raised when the TargetValue has changed.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "need to fix in SAL2.0")]
    public event EventHandler<Rendario.EventArgs<Point<T>>> TargetValueChanged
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
    /// Raised when the Abortable property has changed
    /// </summary>
    public event EventHandler<Rendario.EventArgs<bool>> AbortableChanged
    {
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
    /// Raised when the ActualValue has changed in some way.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "need to fix in SAL2.0")]
    public event EventHandler<Rendario.EventArgs<Point<T>>> MeasuredValueChanged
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
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "need to fix in SAL2.0")]
    public event EventHandler<Rendario.EventArgs<Limits<Point<T>>>> LogicalLimitsChanged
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
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "need to fix in SAL2.0")]
    public event EventHandler<Rendario.EventArgs<Point<T>>> ActualValueChanged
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
    public void SetTargetValue(T firstValue, T secondValue, CallType type)
    {
    }

    /// <summary>
    /// Gets or sets the target value.
    /// </summary>
    public virtual Point<T> TargetValue
    {
      get
      {
        return this.targetValue;
      }

      set
      {
        // Each axis is compared through the ordering operators of T, inclusive at both ends: a
        // point lying on Min or Max is accepted.
        if (value.X < this.logicalLimits.Min.X || value.Y < this.logicalLimits.Min.Y || value.X > this.logicalLimits.Max.X || value.Y > this.logicalLimits.Max.Y)
        {
          // The single-string constructor of ArgumentOutOfRangeException takes a parameter name,
          // so this text ends up as ParamName, not as the message.
          throw new ArgumentOutOfRangeException("Given point is out of range.");
        }

        // Assigned silently; no change event is raised.
        this.targetValue = value;
      }
    }

    /// <summary>
    /// Gets the Sensitivity.
    /// </summary>
    public virtual Point<T> Sensitivity
    {
      get
      {
        // For a reference type T, default(T) is null, so both coordinates of the returned
        // sensitivity are null rather than zero quantities.
        return new Point<T>(default(T), default(T));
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
    /// Gets the Actual value.
    /// </summary>
    public virtual Point<T> ActualValue
    {
      get
      {
        // The actual value mirrors the target value, since no instrument reports a measured one.
        return this.targetValue;
      }
    }

    /// <summary>
    /// Gets the LogicalLimits of the ActualValue.
    /// </summary>
    public virtual Limits<Point<T>> LogicalLimits
    {
      get
      {
        return this.logicalLimits;
      }
    }
  }
}
