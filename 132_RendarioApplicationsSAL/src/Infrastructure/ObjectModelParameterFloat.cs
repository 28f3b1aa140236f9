/*
 * Wraps a floating-point object model parameter in two forms: a plain double version, and a
 * generic version that presents values and limits as quantities of type T. Both resolve the object
 * through the base class and cast it to ParameterFloat on each access. Both read limits through
 * its Limits call and log the results. A rejected set becomes a classified exception, optionally
 * checked against the logical limits, and read failures become SALException.
 */
using System;
using System.Runtime.InteropServices;
using RENDARIO          = Common;
using QuantityFrom = Rendario.Common.Quantities.DimensionDescriptors.QuantityDimensionCache;

namespace Rendario.Applications.SAL.Infrastructure
{
  public class ObjectModelParameterFloat : ObjectModelObject
  {
    #region constructor

    public ObjectModelParameterFloat(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }

    public ObjectModelParameterFloat(object objectModelObject, string objectName)
      : base(objectModelObject, objectName)
    {
    }

    #endregion

    #region access methods

    public Double ActualValue
    {
      get
      {
        try
        {
          var item = (RENDARIO.ParameterFloat)OMObject;
          return item.Value;
        }
        catch (COMException ex)
        {
          throw new SALException(string.Format("Cannot get the value of: {0}.", this.GetType().Name), ex);
        }
      }
      set
      {
        try
        {
          var item = (RENDARIO.ParameterFloat)OMObject;
          item.Value = value;
        }
        catch (ArgumentException ex)
        {
          // An ArgumentException means the object model rejected the value. With
          // canUseLogicalLimits set, the classifier also gets the current limits to compare
          // against. Fetching them is another object model call, which may itself throw
          // SALException.
          string exceptionText = string.Format("Cannot set the target value of: {0}.", this.GetType().Name);
          throw canUseLogicalLimits ? 
            ExceptionClassifier.MatchExceptionTextOrCheckBounds(ex, exceptionText, value, LogicalLimits) :
            ExceptionClassifier.MatchExceptionText(ex, exceptionText);
        }
        catch (COMException ex)
        {
          throw new SALException(string.Format("Cannot set the value of: {0}.", this.GetType().Name), ex);
        }
      }
    }

    public Limits<double> LogicalLimits
    {
      get
      {
        double min, max;
        try
        {
          var item = (RENDARIO.ParameterFloat)OMObject;
          // Limits fills both bounds through out parameters. They are logged only after a
          // successful call, because the catch rethrows.
          item.Limits(out min, out max);
        }
        catch (COMException ex)
        {
          throw new SALException(string.Format("Cannot get the limits of: {0}.", this.GetType().Name), ex);
        }

        var msg = string.Format("[out] min={0}, [out] max={1}", min.ToString(), max.ToString());
        LogObjectModelMethodCall("GetLogicalLimits", msg);

        return new Limits<double>(min, max);
      }
    }


    #endregion

    #region event handler

    private event EventHandler<EventArgs<Limits<Double>>> logicalLimitsChanged;
    private event EventHandler<EventArgs<Double>> actualValueChanged;
    private event EventHandler<EventArgs<AccessType>> accessibleChanged;

    /// <summary>
    /// Raises actualValueChanged with the raw double. The delegate is copied first, so an
    /// unsubscribe between the check and the call cannot leave it null.
    /// </summary>
    private void ObjectModelParameter_OnValueChanged(Double newValue)
    {
      var changed = actualValueChanged;
      if(changed != null)
        changed(this, new EventArgs<Double>(newValue));
    }

    private void ObjectModelParameter_OnAccessibleChanged(RENDARIO.enAccessType accessType)
    {
      var changed = accessibleChanged;
      if(changed != null)
        changed(this, new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
    }

    /// <summary>
    /// The two arguments become the minimum and maximum of the limits, in that order.
    /// </summary>
    private void ObjectModelFloat_OnLogicalLimitsChanged(double value1, double value2)
    {
      var changed = logicalLimitsChanged;
      if (changed != null)
        changed(this, new EventArgs<Limits<double>>(new Limits<double>(value1, value2)));
    }

    #endregion

  }

  /// <summary>
  /// Generic variant: raw doubles from the object model go through QuantityFrom with the Unit of
  /// the static cache instance, and the result is cast to T.
  /// </summary>
  public class ObjectModelParameterFloat<T> : ObjectModelObject where T : Common.Quantities.Quantity, new()
  {
    #region constructor

    public ObjectModelParameterFloat(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }

    #endregion

    #region access methods

    public T ActualValue
    {
      get
      {
        try
        {
          double actVal = ((RENDARIO.ParameterFloat)OMObject).Value;
          // If QuantityFrom returns a quantity that is not a T, the cast throws
          // InvalidCastException, which is not caught here.
          return (T)(QuantityFrom.QuantityFrom(cache.Unit, actVal));
        }
        catch (COMException ex)
        {
          throw new SALException(string.Format("Cannot get the value of: {0}.", this.GetType().Name), ex);
        }
      }
      set
      {
        try
        {
          ((RENDARIO.ParameterFloat)OMObject).Value = (double)value;
        }
        catch (ArgumentException ex)
        {
          string exceptionText = string.Format("Cannot set the target value of: {0}.", this.GetType().Name);
          throw canUseLogicalLimits ?
            ExceptionClassifier.MatchExceptionTextOrCheckBounds(ex, exceptionText, value, LogicalLimits) :
            ExceptionClassifier.MatchExceptionText(ex, exceptionText);
        }
        catch (COMException ex)
        {
          // Unlike the non-generic class, COM failures on set also go through the classifier, with
          // the same optional limits check.
          string exceptionText = string.Format("Cannot set the target value of: {0}.", this.GetType().Name);
          throw canUseLogicalLimits ?
            ExceptionClassifier.MatchExceptionTextOrCheckBounds(ex, exceptionText, value, LogicalLimits) :
            ExceptionClassifier.MatchExceptionText(ex, exceptionText);
        }
      }
    }

    public Limits<T> LogicalLimits
    {
      get
      {
        double min, max;
        try
        {
          var item = (RENDARIO.ParameterFloat)OMObject;
          item.Limits(out min, out max);
        }
        catch (COMException ex)
        {
          throw new SALException(string.Format("Cannot get the limits of: {0}.", this.GetType().Name), ex);
        }

        var msg = string.Format("[out] min={0}, [out] max={1}", min.ToString(), max.ToString());
        LogObjectModelMethodCall("GetLogicalLimits", msg);

        // Both bounds are converted with the same unit as ActualValue, so limits are expressed the
        // same way as values.
        return new Limits<T>((T)(QuantityFrom.QuantityFrom(cache.Unit, min)), (T)(QuantityFrom.QuantityFrom(cache.Unit, max)));
      }
    }

    #endregion

    #region event handler

    private event EventHandler<EventArgs<Limits<T>>> logicalLimitsChanged;
    private event EventHandler<EventArgs<T>> actualValueChanged;
    private event EventHandler<EventArgs<AccessType>> accessibleChanged;

    private void ObjectModelParameter_OnValueChanged(Double newValue)
    {
      var changed = actualValueChanged;
      if (changed != null)
        changed(this, new EventArgs<T>((T)(QuantityFrom.QuantityFrom(cache.Unit, newValue))));
    }

    private void ObjectModelParameter_OnAccessibleChanged(RENDARIO.enAccessType accessType)
    {
      var changed = accessibleChanged;
      if (changed != null)
        changed(this, new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
    }

    private void ObjectModelFloat_OnLogicalLimitsChanged(double value1, double value2)
    {
      var changed = logicalLimitsChanged;
      if (changed != null)
      {
        changed(this, new EventArgs<Limits<T>>(new Limits<T>((T)(QuantityFrom.QuantityFrom(cache.Unit, value1)), (T)(QuantityFrom.QuantityFrom(cache.Unit, value2)))));
      }
    }

    #endregion

    #region member
    /// <summary>
    /// Static per closed generic type, so all wrappers with the same T share this instance; only
    /// its Unit is read.
    /// </summary>
    private static T cache = new T();
    #endregion

  }
}
