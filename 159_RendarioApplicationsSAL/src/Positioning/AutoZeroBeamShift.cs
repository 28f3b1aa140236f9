/*
 * Exposes a boolean object-model parameter through IAutoZeroBeamShift; ObjectModelParameterBoolean
 * supplies all reading, writing and change behaviour.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of the IAutoZeroBeamShift interface.
    /// </summary>
    internal class AutoZeroBeamShift : ObjectModelParameterBoolean, IAutoZeroBeamShift
    {
        #region Constructor
        /// <summary>
        /// Only forwards the session and object name to the base.
        /// </summary>
        public AutoZeroBeamShift(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        #endregion
    }
}
