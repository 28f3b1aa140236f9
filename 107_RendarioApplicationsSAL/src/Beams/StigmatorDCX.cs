using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.BeamLowerOctupole;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Stigmator parameter for I2BT octupole stigmator.
    /// Range depends on StigmatorDCPrescaler setting.
    /// Relaxed mode normal range = [-20um ... 20um]
    /// Non-relaxed mode normal range = [-400um ... 400um]
    /// </summary>
    public class StigmatorDCX : ObjectModelControlItemFloat<Length>, IStigmatorDCX
    {
        #region class functions

        /// <summary>
        /// The base defaults apply; no prescaler-dependent limits are enforced in this type.
        /// </summary>
        public StigmatorDCX(
            ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion
    }
}
