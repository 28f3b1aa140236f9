/*
 * Exposes a floating-point object-model parameter measured as a Length through
 * ICapProbeCapProbeOffsetY; ObjectModelParameterFloat<Length> supplies all value handling.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of the <see cref="Rendario.Applications.SAL.ICapProbeCapProbeOffsetY"/> interface.
    /// </summary>
    internal class CapProbeCapProbeOffsetY : ObjectModelParameterFloat<Length>, ICapProbeCapProbeOffsetY
    {
        #region Constructor
        /// <summary>
        /// Adds nothing beyond forwarding the session and object name to the base.
        /// </summary>
        public CapProbeCapProbeOffsetY(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        #endregion
    }
}
