using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.Instrument
{
    /// <summary>
    /// Control item float pair whose First and Second values are stored in permanent memory after change.
    /// </summary>
    internal class ControlItemFloatPairMemoryTableAutoSave : ObjectModelControlItemFloatPairMemoryTableAutoSave, IControlItemFloatPair
    {
        /// <summary>
        /// Offers only the session constructor, so it cannot wrap an object the caller already
        /// holds.
        /// </summary>
        public ControlItemFloatPairMemoryTableAutoSave(ISessionInformation sessionInfo, string objectName, string first, string second) : base(sessionInfo, objectName, first, second)
        {
        }
    }
}
