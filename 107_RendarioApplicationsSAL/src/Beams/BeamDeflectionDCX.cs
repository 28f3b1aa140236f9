using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.BeamLowerOctupole;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    public class BeamDeflectionDCX : ObjectModelControlItemFloat<Length>, IBeamDeflectionDCX
    {
        #region class functions

        /// <summary>
        /// Shared isolation mode item; deflection control follows its target value.
        /// </summary>
        readonly private IInIsolationMode inIsolationM;

        public BeamDeflectionDCX(
            ISessionInformation sessionInfo, string objectName, IInIsolationMode inIsolationMode)
            : base(sessionInfo, objectName)
        {
            // Must be non-null and implement IWritableTargetValue<bool>, or IsControllable throws.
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
