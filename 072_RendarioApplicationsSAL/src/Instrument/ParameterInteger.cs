using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.Instrument
{
    /// <summary>
    /// Used to retrieve and optionally set (SetActualValue) sensitivities and upper and lower logical limits for 
    /// parameter integer lists.
    /// Sensitivity specifies the smallest difference between two numbers 
    /// which could be visualized as different by a human operator
    /// A parameter is a readable, observable value.
    /// This call is user-right dependent and may not be permitted to
    /// the user.
    /// </summary>
    
    internal class ParameterInteger : ObjectModelParameterInteger, IParameterInteger
    {
        /// <summary>
        /// Looks the item up by name within the session. IsAvailable tells whether it exists.
        /// </summary>
        public ParameterInteger(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Wraps an object model object the caller already holds.
        /// </summary>
        public ParameterInteger(object objectModelObject, string objectName) : base(objectModelObject, objectName)
        {
        }
    }
}
