/*
 * Exposes a boolean object model parameter as a read-write ActualValue. Each access casts the base
 * class's resolved object to ParameterBoolean, and COM failures are rethrown as SALException
 * naming the runtime type. Private handlers forward value and access-type changes to private
 * events, converting the access type with ConvertAccessType.
 */
using System;
using System.Runtime.InteropServices;
using RENDARIO = Common; // rename to avoid name confusion with namespace Rendario

namespace Rendario.Applications.SAL.Infrastructure
{
  public class ObjectModelParameterBoolean : ObjectModelObject
  {
    #region constructor

    public ObjectModelParameterBoolean(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }

    public ObjectModelParameterBoolean(object objectModelObject, string objectName)
      : base(objectModelObject, objectName)
    {
    }

    #endregion

    #region access methods

    public virtual bool ActualValue
    {
      get
      {
        try
        {
          var item = (RENDARIO.ParameterBoolean)OMObject;
          return item.Value;
        }
        catch(COMException ex)
        {
          throw new SALException(string.Format("Cannot get the value of: {0}.", this.GetType().Name), ex);
        }
      }
      set
      {
        try
        {
          var item = (RENDARIO.ParameterBoolean)OMObject;
          item.Value = value;
        }
        catch(COMException ex)
        {
          throw new SALException(string.Format("Cannot set the value of: {0}.", this.GetType().Name), ex);
        }
      }
    }
    #endregion

    #region event handler

    private event EventHandler<EventArgs<Boolean>> actualValueChanged;
    private event EventHandler<EventArgs<AccessType>> accessibleChanged;

    private void ObjectModelParameter_OnValueChanged(Boolean newValue)
    {
      // Copying the delegate first means a handler removed between the null check and the call
      // cannot cause a null invocation.
      var changed = actualValueChanged;
      if(changed != null)
        changed(this, new EventArgs<Boolean>(newValue));
    }

    private void ObjectModelParameter_OnAccessibleChanged(RENDARIO.enAccessType accessType)
    {
      var changed = accessibleChanged;
      if(changed != null)
        changed(this, new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
    }
    #endregion
  }
}
