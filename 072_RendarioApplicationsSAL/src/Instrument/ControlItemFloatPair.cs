using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.Instrument
{
    /// <summary>
    /// Generating sensitivity, upper and lower logical limit for x and y component of control
    /// items consisting of both values, eg SHIFT
    /// A control item is a writable, observable parameter.
    /// This call is user-right dependent and may not be permitted to
    /// the user.
    /// </summary>
    
    internal class ControlItemFloatPair : ObjectModelControlItemFloatPair, IControlItemFloatPair
    {
        /// <summary>
        /// first and second name the sub-items that make up the pair, for example "First" and
        /// "Second".
        /// </summary>
        public ControlItemFloatPair(ISessionInformation sessionInfo, string objectName, string first, string second) : base(sessionInfo, objectName, first, second)
        {
        }

        /// <summary>
        /// Wraps an object the caller already holds, with the same sub-item naming.
        /// </summary>
        public ControlItemFloatPair(object objectModelObject, string objectName, string first, string second) : base(objectModelObject, objectName, first, second)
        {
        }
    }
}
