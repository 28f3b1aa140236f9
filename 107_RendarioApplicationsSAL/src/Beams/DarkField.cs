using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Stubbed implementations of control items.
    /// See i2S interface control specification for a full definition of these classes
    /// </summary>
    internal class DarkField : ObjectModelControlItemFloat, IDarkField
    {
        #region class functions

        /// <summary>
        /// Initial value and limits are supplied by the caller; the value is a plain double.
        /// </summary>
        public DarkField(ISessionInformation sessionInfo, string objectName, Double initialTargetValue, Limits<Double> limits)
            : base(sessionInfo, objectName, initialTargetValue, limits)
        {
        }

        #endregion
    }
}
