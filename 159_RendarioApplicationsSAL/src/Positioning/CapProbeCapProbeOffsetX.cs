/*
 * Exposes a floating-point object-model parameter measured as a Length through
 * ICapProbeCapProbeOffsetX; ObjectModelParameterFloat<Length> supplies all value handling.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of the <see cref="Rendario.Applications.SAL.ICapProbeCapProbeOffsetX"/> interface.
    /// </summary>
    internal class CapProbeCapProbeOffsetX : ObjectModelParameterFloat<Length>, ICapProbeCapProbeOffsetX
    {
        #region Constructor
        /// <summary>
        /// Adds nothing beyond forwarding the session and object name to the base.
        /// </summary>
        public CapProbeCapProbeOffsetX(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        #endregion
    }
}
