using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.Instrument
{
    /// <summary>
    /// Generating sensitivity, upper and lower logical limit of control Items
    /// A control item is a writable, observable parameter.
    /// This call is user-right dependent and may not be permitted to
    /// the user.
    /// </summary>
    
    internal class ControlItemFloat : ObjectModelControlItemFloat, IControlItemFloat
    {
        /// <summary>
        /// Looks the item up by name within the session. IsAvailable tells whether it exists.
        /// </summary>
        public ControlItemFloat(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Wraps an object model object the caller already holds.
        /// </summary>
        public ControlItemFloat(object objectModelObject, string objectName) : base(objectModelObject, objectName)
        {
        }
    }
}
