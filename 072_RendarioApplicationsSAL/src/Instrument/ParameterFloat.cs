using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.Instrument
{
    /// <summary>
    /// Used to get and optionally set sensitivity, upper and lower logical limits for floating point parameters.
    /// Sensitivity specifies the smallest difference between two numbers which could be
    /// visualized as different by a human operator.
    /// A parameter is a readable, observable value.
    /// Changing the value though SetActualValue may not be permitted to
    /// the user.
    /// </summary>
    internal class ParameterFloat : ObjectModelParameterFloat, IParameterFloat
    {
        /// <summary>
        /// Looks the item up by name within the session. IsAvailable tells whether it exists.
        /// </summary>
        public ParameterFloat(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Wraps an object model object the caller already holds.
        /// </summary>
        public ParameterFloat(object objectModelObject, string objectName) : base(objectModelObject, objectName)
        {
        }
    }
}
