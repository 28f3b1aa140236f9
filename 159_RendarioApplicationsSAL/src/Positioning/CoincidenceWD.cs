/*
 * Exposes a floating-point control item measured as a Length through ICoincidenceWD;
 * ObjectModelControlItemFloat supplies its target and actual values.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Common.Metadata;
using Rendario.XT.Instrument.gen;
namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation for the <see cref="ICoincidenceWD"/> interface.
    /// </summary>
    internal class CoincidenceWD : ObjectModelControlItemFloat<Rendario.Common.Quantities.Length>, ICoincidenceWD
    {
        #region Constructor
        /// <summary>
        /// Only forwards the session and object name to the base.
        /// </summary>
        public CoincidenceWD(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        #endregion
    }
}
