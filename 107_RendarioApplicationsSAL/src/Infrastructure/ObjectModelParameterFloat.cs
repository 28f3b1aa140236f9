namespace Rendario.Applications.SAL.Infrastructure
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using Rendario.Applications.SAL.OM;

  /// <summary>
  /// A class representing a Object Model Parameter Float
  /// </summary>
  public class ObjectModelParameterFloat : ObjectModelObject, IParameterFloat
  {
    /// <summary>
    /// The ActualValue (m_eParameterF) on the Instrument.
    /// </summary>
    private double actualValue;

    /// <summary>
    /// Stores the Logical Limits of the parameter.
    /// </summary>
    private Rendario.Applications.SAL.Limits<double> logicalLimits = new Rendario.Applications.SAL.Limits<double>(-100000, 100000);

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
    /// <param name="initialActualValue">The Initial ActualValue</param>
    /// <param name="limits">The Logical Limits</param>
    public ObjectModelParameterFloat(ISessionInformation sessionInfo, string objectName, double initialActualValue, Rendario.Applications.SAL.Limits<double> limits)
      : base(sessionInfo, objectName)
    {
      // The limits are stored without checking that this initial value lies inside them.
      this.actualValue = initialActualValue;
      this.logicalLimits = limits;
    }

    /// <summary>
    /// Raised when the Actual Value of the parameter changes.
    /// </summary>
    public event EventHandler<Rendario.EventArgs<double>> ValueChanged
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
    public event EventHandler<Rendario.EventArgs<double>> ActualValueChanged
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
    public event EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.Limits<double>>> LogicalLimitsChanged
    {
      add
      {
      }

      remove
      {
      }
    }

    /// <summary>
    /// Gets or sets the Actual value
    /// </summary>
    public double ActualValue
    {
      get
      {
        return this.actualValue;
      }

      set
      {
        // Bounds are inclusive: with the default limits, both -100000 and 100000 are accepted. NaN
        // fails both comparisons and is accepted.
        if (value < this.logicalLimits.Min || value > this.logicalLimits.Max)
        {
          // The single-string constructor of ArgumentOutOfRangeException takes a parameter name,
          // so this formatted text ends up as ParamName, not as the message.
          throw new ArgumentOutOfRangeException(string.Format("value {0} not within logical limits (Min:{1} Max:{2})", value, this.logicalLimits.Min, this.logicalLimits.Max));
        }

        // Assigned silently; no event is raised.
        this.actualValue = value;
      }
    }

    /// <summary>
    /// Gets the LogicalLimits of the ActualValue.
    /// </summary>
    public Rendario.Applications.SAL.Limits<double> LogicalLimits
    {
      get { return this.logicalLimits; }
    }
  }
}
