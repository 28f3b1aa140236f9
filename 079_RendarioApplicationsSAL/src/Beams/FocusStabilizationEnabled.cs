using Rendario.Applications.SAL.Infrastructure;
using Rendario.API.Instrument.Implementation;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Boolean control item that exposes focus stabilization on or off. All behaviour is inherited
    /// from the base class.
    /// </summary>
    public class FocusStabilizationEnabled : ObjectModelControlItemBoolean, IFocusStabilizationEnabled
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FocusStabilizationEnabled" /> class.
        /// </summary>
        public FocusStabilizationEnabled(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
