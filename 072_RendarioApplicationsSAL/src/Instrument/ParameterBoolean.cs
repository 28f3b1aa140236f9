using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.Instrument
{
    /// <summary>
    /// This call is user-right dependent and may not be permitted to 
    /// the user.
	/// A parameter is a readable, observable value.
    /// Setting the value through object model arguments may not be permitted to
    /// the user.
    /// </summary>
    internal class ParameterBoolean : ObjectModelParameterBoolean, IParameterBoolean
    {
        /// <summary>
        /// Looks the item up by name within the session. IsAvailable tells whether it exists.
        /// </summary>
        public ParameterBoolean(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Wraps an object model object the caller already holds.
        /// </summary>
        public ParameterBoolean(object objectModelObject, string objectName) : base(objectModelObject, objectName)
        {
        }
    }
}
