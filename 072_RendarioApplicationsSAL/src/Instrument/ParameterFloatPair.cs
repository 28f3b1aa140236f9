using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.Instrument
{
    /// <summary>
    /// The ObjectModelParameterFloatPair implementation is used get and optionally set (SetActualValue) sensitivity 
    /// float parameters.
    /// This call is user-right dependent and may not be permitted to
    /// the user. Sensitivity specifies the smallest difference between 
    /// two numbers which could be
    /// visualized as different by a human operator
    /// A parameter is a readable, observable value.
    /// Setting the value though SetActualValue may not be permitted to
    /// the user.
    /// </summary>
    
    internal class ParameterFloatPair : ObjectModelParameterFloatPair, IParameterFloatPair
    {
        /// <summary>
        /// Unlike the control item pairs, no sub-item names are passed.
        /// </summary>
        public ParameterFloatPair(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Wraps an object model object the caller already holds.
        /// </summary>
        public ParameterFloatPair(object objectModelObject, string objectName) : base(objectModelObject, objectName)
        {
        }
    }
}
