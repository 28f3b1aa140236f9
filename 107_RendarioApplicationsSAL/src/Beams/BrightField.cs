using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Stubbed implementations of control items.
    /// See i2S interface control specification for a full definition of these classes
    /// </summary>
    internal class BrightField : ObjectModelControlItemFloat, IBrightField
    {
        #region class functions

        /// <summary>
        /// Initial value and limits come from the caller, so each instance can differ; the value is
        /// unitless.
        /// </summary>
        public BrightField(ISessionInformation sessionInfo, string objectName, Double initialTargetValue, Limits<Double> limits)
            : base(sessionInfo, objectName, initialTargetValue, limits)
        {
        }

        #endregion
    }
}
