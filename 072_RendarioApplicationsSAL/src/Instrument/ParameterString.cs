using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.Instrument
{
    /// <summary>
    /// This object model implementation of the parameter object model item is used to get and optionally to set string parameters.
    /// This call is user-right dependent and may not be permitted to
	/// the user. 
    /// A parameter is a readable, observable value.
    /// Setting the value through object model SetActualValue may not be permitted to
    /// the user.
    /// This implementation is used for all parameter strings. Regrading changes the
    /// string list in smOptions there is no need to adapt this implementation.
    /// </summary>
    internal class ParameterString : ObjectModelParameterString, IParameterString
    {
        /// <summary>
        /// Looks the item up by name within the session. IsAvailable tells whether it exists.
        /// </summary>
        public ParameterString(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Wraps an object model object the caller already holds.
        /// </summary>
        public ParameterString(object objectModelObject, string objectName) : base(objectModelObject, objectName)
        {
        }
    }
}
