using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.Instrument
{
    /// <summary>
    /// This call send shared memory item values for all items with the attribute “Writable” to the active microscope service.
    /// A control item is a writable, observable parameter.
    /// This call is user-right dependent and may not be permitted to
    /// the user.
    /// </summary>
    internal class ControlItemInteger : ObjectModelControlItemInteger, IControlItemInteger
    {
        /// <summary>
        /// Looks the item up by name within the session. IsAvailable tells whether it exists.
        /// </summary>
        public ControlItemInteger(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Wraps an object model object the caller already holds.
        /// </summary>
        public ControlItemInteger(object objectModelObject, string objectName) : base(objectModelObject, objectName)
        {
        }
    }
}
