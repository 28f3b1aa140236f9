namespace Rendario.Applications.SAL.Beams
{
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Types;
    using Rendario.XT.Instrument.gen;

    /// <summary>The om object ion source state.</summary>
    internal class OMObjectIonSourceState : ObjectModelObject
    {
        /// <summary>Initializes a new instance of the <see cref="OMObjectIonSourceState"/> class.</summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="stateObjectName">Name of the object e.g. Ion Source 2</param>
        public OMObjectIonSourceState(ISessionInformation sessionInfo, string stateObjectName)
                 : base(sessionInfo, stateObjectName)
        {
        }

        /// <summary>Gets the state of the ion source.</summary>
        /// <returns>The state of the ion source e.g. off, stand-by, heating up, etc.</returns>
        public enFibGunControlState GetIonSourceState()
        {
            var ionSourceState = (IFibGunControlStateControl)this.OMObject;
            // Throws if the object model object is missing or is not the gun control state
            // interface.
            if (ionSourceState != null)
            {
                enFibGunControlState actualValue = ionSourceState.Value;

                this.LogObjectModelMethodCall("Value", actualValue.ToString());
                return actualValue;
            }

            throw new SALBeamsException("IsSourceHeatingRequired failed, unable to retrieve required interface. Tried IFibGunControl interface.");
        }
    }
}
