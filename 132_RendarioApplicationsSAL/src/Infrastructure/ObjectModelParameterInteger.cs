/*
 * Wraps an integer object model parameter in a plain Int32 form and a generic form that presents
 * values and limits as quantities of type T. Each access casts the base class's resolved object to
 * ParameterInteger, and limits come from its Limits call and are logged. A rejected set becomes a
 * classified exception, checked against those limits when canUseLogicalLimits is set. Change
 * handlers forward new values, access types and limits to private events.
 */
using System;
using System.Runtime.InteropServices;
using Rendario.Common.Quantities;
using Rendario.Common.Quantities.DimensionDescriptors;
using RENDARIO           = Common;
using QuantityInfos = Rendario.Common.Quantities.DimensionDescriptors.QuantityDimensionCache;

namespace Rendario.Applications.SAL.Infrastructure
{
  public class ObjectModelParameterInteger : ObjectModelObject
  {
    #region constructor

    public ObjectModelParameterInteger(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }

    public ObjectModelParameterInteger(object objectModelObject, string objectName)
      : base(objectModelObject, objectName)
    {
    }

    #endregion

    #region access methods

    public Int32 ActualValue
    {
      get
      {
        try
        {
          var item = (RENDARIO.ParameterInteger)OMObject;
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
          var item = (RENDARIO.ParameterInteger)OMObject;
          item.Value = value;
        }
        catch (ArgumentException ex)
        {
          // The object model signals a rejected value with ArgumentException, and the classifier
          // picks the exception to throw. The limits lookup it may trigger is a second object
          // model call.
          string exceptionText = string.Format("Cannot set the target value of: {0}.", this.GetType().Name);
          throw canUseLogicalLimits ? 
            ExceptionClassifier.MatchExceptionTextOrCheckBounds(ex, exceptionText, value, LogicalLimits) :
            ExceptionClassifier.MatchExceptionText(ex, exceptionText);
        }
        catch (COMException ex)
        {
          // COM failures on set are not classified and become SALException.
          throw new SALException(string.Format("Cannot set the value of: {0}.", this.GetType().Name), ex);
        }
      }
    }

    public Limits<Int32> LogicalLimits
    {
      get
      {
        int min, max;
        try
        {
          var item = (RENDARIO.ParameterInteger)OMObject;
          item.Limits(out min, out max);
        }
        catch (COMException ex)
        {
          throw new SALException(string.Format("Cannot get the limits of: {0}.", this.GetType().Name), ex);
        }

        var msg = string.Format("[out] min={0}, [out] max={1}", min, max);
        // Logged under the object model method name Limits.
        LogObjectModelMethodCall("Limits", msg);

        return new Limits<int>(min, max);
      }
    }
    #endregion

    #region event handler

    private event EventHandler<EventArgs<Limits<Int32>>> logicalLimitsChanged;
    private event EventHandler<EventArgs<Int32>> actualValueChanged;
    private event EventHandler<EventArgs<AccessType>> accessibleChanged;

    private void ObjectModelParameter_OnValueChanged(Int32 newValue)
    {
      var changed = actualValueChanged;
      if(changed != null)
        changed(this, new EventArgs<Int32>(newValue));
    }

    private void ObjectModelParameter_OnAccessibleChanged(RENDARIO.enAccessType accessType)
    {
      var changed = accessibleChanged;
      if(changed != null)
        changed(this, new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
    }
    
    /// <summary>
    /// Forwards the new bounds in the order minimum, maximum.
    /// </summary>
    private void ObjectModelControlItemInt_OnLogicalLimitsChanged(Int32 value1, Int32 value2)
    {
      var changed = logicalLimitsChanged;
      if (changed != null)
      {
        changed(this, new EventArgs<Limits<Int32>>(new Limits<int>(value1, value2)));
      }
    }
    #endregion
  }

  /// <summary>
  /// Generic variant: integers are converted to and from quantities of T using the Unit of the
  /// static cache instance.
  /// </summary>
  public class ObjectModelParameterInteger<T> : ObjectModelObject where T : Quantity, new()
  {
    #region constructor

    public ObjectModelParameterInteger(ISessionInformation sessionInfo, string objectName)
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
          int actVal = ((RENDARIO.ParameterInteger)OMObject).Value;
          // The Int32 is passed to QuantityFrom, and the result is cast to T.
          return (T)(QuantityInfos.QuantityFrom(cache.Unit, actVal));
        }
        catch (COMException ex)
        {
          throw new SALException(string.Format("Cannot get the value of: {0}.", this.GetType().Name), ex);
        }
      }
      set
      {
        // This conversion runs before the try, so an exception from it is not wrapped. The later
        // cast to int truncates toward zero, so 2.9 is sent as 2 and -2.9 as -2, while the
        // classifier still receives the original quantity.
        double op = (double)value; //Explicit cast
        try
        {
          ((RENDARIO.ParameterInteger)OMObject).Value = (int)op;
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
          // COM failures on set are classified the same way as argument failures.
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
        int min, max;
        try
        {
          var item = (RENDARIO.ParameterInteger)OMObject;
          item.Limits(out min, out max);
        }
        catch (COMException ex)
        {
          throw new SALException(string.Format("Cannot get the limits of: {0}.", this.GetType().Name), ex);
        }

        string msg = string.Format("[out] min={0}, [out] max={1}", min.ToString(), max.ToString());
        LogObjectModelMethodCall("GetLogicalLimits", msg);
        // The integer bounds are converted with the same unit as ActualValue.
        return new Limits<T>((T)(QuantityInfos.QuantityFrom(cache.Unit, min)), (T)(QuantityInfos.QuantityFrom(cache.Unit, max)));
      }
    }
    #endregion

    #region event handler

    private event EventHandler<EventArgs<Limits<T>>> logicalLimitsChanged;
    private event EventHandler<EventArgs<T>> actualValueChanged;
    private event EventHandler<EventArgs<AccessType>> accessibleChanged;

    /// <summary>
    /// Converts the raw integer to T before raising actualValueChanged; the delegate copy guards
    /// against a concurrent unsubscribe.
    /// </summary>
    private void ObjectModelParameter_OnValueChanged(Int32 newValue)
    {
      var changed = actualValueChanged;
      if (changed != null)
        
        changed(this, new EventArgs<T>((T)(QuantityInfos.QuantityFrom(cache.Unit, newValue))));
    }

    private void ObjectModelParameter_OnAccessibleChanged(RENDARIO.enAccessType accessType)
    {
      var changed = accessibleChanged;
      if (changed != null)
        changed(this, new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
    }

    private void ObjectModelFloat_OnLogicalLimitsChanged(int value1, int value2)
    {
      var changed = logicalLimitsChanged;
      if (changed != null)
      {
        changed(this, new EventArgs<Limits<T>>(new Limits<T>((T)(QuantityInfos.QuantityFrom(cache.Unit, value1)), (T)(QuantityInfos.QuantityFrom(cache.Unit, value2)))));
      }
    }
    #endregion

    #region member
    /// <summary>
    /// Shared by all instances with the same T; only its Unit is read.
    /// </summary>
    private static T cache = new T();
    #endregion

  }

}
