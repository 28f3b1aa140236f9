using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Instrument
{
    /// <summary>
    /// Used to control the valve state of the state item models.
    /// </summary>
    
      
    internal class ControlStringState : ObjectModelControlItemStringState, IControlStringState
    {
        /// <summary>
        /// Looks the item up by name within the session.
        /// </summary>
        public ControlStringState(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Wraps an object model object the caller already holds.
        /// </summary>
        public ControlStringState(object objectModelObject, string objectName) : base(objectModelObject, objectName)
        {
        }
    }
}
