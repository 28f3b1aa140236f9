/*
 * Exposes an integer object-model control item through the OM interface. All behavior comes from
 * the base class, built from a session and path or from an existing model object.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Instrument
{
    class ControlItemInteger : ObjectModelControlItemInteger, OM.IControlItemInteger
    {
        public ControlItemInteger(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }

        public ControlItemInteger(object objectModelObject, string objectName) : base(objectModelObject, objectName) { }
    }
}
