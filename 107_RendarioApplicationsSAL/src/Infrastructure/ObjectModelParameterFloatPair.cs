namespace Rendario.Applications.SAL.Infrastructure
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Windows;
  using Rendario.Applications.SAL.OM;

  /// <summary>
  /// A class representing a Object Model Parameter Float Pair
  /// </summary>
  public class ObjectModelParameterFloatPair : ObjectModelObject, IParameterFloatPair
  {
    /// <summary>
    /// Represents the ActualValue (m_eParameterF) on the Instrument.
    /// </summary>
    private Point actualValue;

    /// <summary>
    /// Stores the Logical Limits of the parameter.
    /// </summary>
    private Rendario.Applications.SAL.Limits<Point> logicalLimits = new Rendario.Applications.SAL.Limits<Point>(new Point(-100000, -100000), new Point(100000, 100000));

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    public ObjectModelParameterFloatPair(ISessionInformation sessionInfo, string objectName)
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
    public ObjectModelParameterFloatPair(ISessionInformation sessionInfo, string objectName, Point initialActualValue, Rendario.Applications.SAL.Limits<Point> limits)
      : base(sessionInfo, objectName)
    {
      // The limits are stored without checking that this initial value lies inside them.
      this.actualValue = initialActualValue;
      this.logicalLimits = limits;
    }

    /// <summary>
    /// Raised when the Actual Value of the parameter changes in anyway.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "need to fix in SAL2.0")]
    public event EventHandler<Rendario.EventArgs<Point>> ValueChanged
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
    /// Raised when the actual value is changed
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "need to fix in SAL2.0")]
    public event EventHandler<Rendario.EventArgs<Point>> ActualValueChanged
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
    public event EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.Limits<Point>>> LogicalLimitsChanged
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
    public Point ActualValue
    {
      get
      {
        return this.actualValue;
      }

      set
      {
        // Each axis is checked on its own, inclusive at both ends: (100000, -100000) is accepted,
        // (0, 100000.5) throws.
        if (value.X < this.logicalLimits.Min.X || value.X > this.logicalLimits.Max.X || value.Y < this.logicalLimits.Min.Y || value.Y > this.logicalLimits.Max.Y)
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
    public Rendario.Applications.SAL.Limits<Point> LogicalLimits
    {
      get
      {
        return this.logicalLimits;
      }
    }
  }
}
