/*
 * Wraps the object model's specimen exchange object: the state getter and ExecutePostLoadActions
 * each fetch the underlying object through GetOMObject on every call. A private event is raised by
 * a handler that wraps a state in EventArgs, copying the delegate to a local first so that a
 * concurrent unsubscribe cannot null it between the check and the call.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;
using Rendario.Applications.SAL.Vacuum;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// Specimen exchange status.
    /// </summary>
    internal class SpecimenExchange : ObjectModelObject, ISpecimenExchangeState
    {   
        public SpecimenExchange(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public void ExecutePostLoadActions()
        {
            GetOMObject<Rendario.XT.Instrument.gen.ISpecimenExchange>().ExecutePostLoadActions();
        }

        public SpecimenExchangeState ActualValue
        {
            get { return GetOMObject<Rendario.XT.Instrument.gen.ISpecimenExchange>().State; }
        }
        
        /// <summary>
        /// Private, so only code inside this class can attach handlers.
        /// </summary>
        private event EventHandler<Rendario.EventArgs<SpecimenExchangeState>> actualValueChanged;

        private void SpecimenExchange_OnStateChanged(SpecimenExchangeState state)
        {
            var specimenExchangeStateChanged = actualValueChanged;
            if (specimenExchangeStateChanged != null)
            {
                specimenExchangeStateChanged(this, new EventArgs<SpecimenExchangeState>(state));
            }
        }
    }
}
