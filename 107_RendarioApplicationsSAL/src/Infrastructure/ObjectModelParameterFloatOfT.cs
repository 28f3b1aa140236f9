namespace Rendario.Applications.SAL.Infrastructure
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using Rendario.Applications.SAL.OM;
  using Rendario.Common.Quantities;

  /// <summary>
  /// A class representing a Object Model Parameter Float
  /// </summary>
  public class ObjectModelParameterFloat<T> : ObjectModelObject
    where T : Rendario.Common.Quantities.Quantity, new()
  {
    /// <summary>
    /// The Cached of Quantity (should be pre loaded with the SIUnit of the cached Quantity).
    /// </summary>
    private static new T cache = new T();

    /// <summary>
    /// The ActualValue (m_eParameterF) on the Instrument.
    /// </summary>
    protected T actualValue = (T)Rendario.Common.Quantities.DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, 0.0);

    /// <summary>
    /// Stores the Logical Limits of the parameter.
    /// </summary>
    private Rendario.Applications.SAL.Limits<T> logicalLimits = new Rendario.Applications.SAL.Limits<T>((T)Rendario.Common.Quantities.DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, -100000), (T)Rendario.Common.Quantities.DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, 100000));

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    public ObjectModelParameterFloat(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    /// <param name="initialActualValue">The initial ActualValue</param>
    /// <param name="limits">The Logical Limits</param>
    public ObjectModelParameterFloat(ISessionInformation sessionInfo, string objectName, T initialActualValue, Rendario.Applications.SAL.Limits<T> limits)
      : base(sessionInfo, objectName)
    {
      // The limits are stored without checking that this initial value lies inside them.
      this.actualValue = initialActualValue;
      this.logicalLimits = limits;
    }

    /// <summary>
    /// Raised when the Actual Value of the parameter changes.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "need to fix in SAL2.0")]
    public event EventHandler<Rendario.EventArgs<T>> ValueChanged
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
    /// Raised when the accessibility of the parameter changes
    /// </summary>
    public event EventHandler<Rendario.EventArgs<AccessType>> AccessibleChanged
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
    public event EventHandler<Rendario.EventArgs<T>> ActualValueChanged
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
    public event EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.Limits<T>>> LogicalLimitsChanged
    {
      add
      {
      }

      remove
      {
      }
    }

    /// <summary>
    /// Gets or sets the Actual value.
    /// </summary>
    public virtual T ActualValue
    {
      get
      {
        return this.actualValue;
      }

      set
      {
        // The check relies on the ordering operators of T and is inclusive. A null value reaches
        // these operators, which decide how null compares.
        if (value < this.logicalLimits.Min || value > this.logicalLimits.Max)
        {
          // The single-string constructor of ArgumentOutOfRangeException takes a parameter name,
          // so this formatted text ends up as ParamName, not as the message.
          throw new ArgumentOutOfRangeException(string.Format("value {0} not within logical limits (Min:{1} Max:{2})", value, this.logicalLimits.Min, this.logicalLimits.Max));
        }

        // Assigned silently; no event is raised. actualValue is protected, so subclasses can write
        // it directly and skip this check.
        this.actualValue = value;
      }
    }

    /// <summary>
    /// Gets the LogicalLimits of the ActualValue.
    /// </summary>
    public Rendario.Applications.SAL.Limits<T> LogicalLimits
    {
      get { return this.logicalLimits; }
    }
  }
}
