using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.BeamLowerOctupole;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    public class BeamDeflectionDCY : ObjectModelControlItemFloat<Length>, IBeamDeflectionDCY
    {
        #region class functions

        /// <summary>
        /// Same isolation mode dependency as BeamDeflectionDCX.
        /// </summary>
        readonly private IInIsolationMode inIsolationM;

        public BeamDeflectionDCY(
            ISessionInformation sessionInfo, string objectName, IInIsolationMode inIsolationMode)
            : base(sessionInfo, objectName)
        {
            // A null value or a missing IWritableTargetValue<bool> makes IsControllable throw.
            inIsolationM = inIsolationMode;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Indicates whether this setting is currently controllable.  This may change depending on the
        /// context of the application and which control items apply to it.
        /// </summary>
        public override bool IsControllable { get { return ((IWritableTargetValue<bool>)inIsolationM).TargetValue; } }
        #endregion
    }
}
