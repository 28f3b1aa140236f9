/*
 * Exposes a string object model parameter as a read-write ActualValue. Each access casts the base
 * class's resolved object to ParameterString, and COM failures become SALException carrying the
 * runtime type name. Private handlers forward value and access-type changes to private events.
 */
using System;
using System.Runtime.InteropServices;
using Common;

namespace Rendario.Applications.SAL.Infrastructure
{
  public class ObjectModelParameterString : ObjectModelObject
  {
    #region constructor

    public ObjectModelParameterString(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }

    public ObjectModelParameterString(object objectModelObject, string objectName)
      : base(objectModelObject, objectName)
    {
    }

    #endregion

    #region access methods

    public string ActualValue
    {
      get
      {
        try
        {
          var item = (ParameterString)OMObject;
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
          var item = (ParameterString)OMObject;
          // The value is passed on as given; this class does no null or length check.
          item.Value = value;
        }
        catch (COMException ex)
        {
          throw new SALException(string.Format("Cannot set the value of: {0}.", this.GetType().Name), ex);
        }
      }
    }
    #endregion

    #region event handler

    private event EventHandler<EventArgs<String>> actualValueChanged;

    private string ObjectModelParameter_OnValueChanged()
    {
      return "";
    }

    private event EventHandler<EventArgs<AccessType>> accessibleChanged;

    private void ObjectModelParameter_OnValueChanged(String newValue)
    {
      // Copying the delegate first keeps a concurrent unsubscribe from causing a null invocation.
      var changed = actualValueChanged;
      if(changed != null)
        changed(this, new EventArgs<String>(newValue));
    }

    private void ObjectModelParameter_OnAccessibleChanged(enAccessType accessType)
    {
      var changed = accessibleChanged;
      // Access types are translated to SAL values, and unmapped ones become Unknown.
      if(changed != null)
        changed(this, new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
    }
    #endregion
  }
}
