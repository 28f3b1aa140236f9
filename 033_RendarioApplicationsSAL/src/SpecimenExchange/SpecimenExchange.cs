/*
 * Adapts the object-model specimen exchange at a given name to ISpecimenExchangeState, forwarding
 * post-load actions and reading the exchange state from that object. A private handler wraps a
 * state value in EventArgs and raises it to subscribers of actualValueChanged.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Vacuum;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class SpecimenExchange : ObjectModelObject, ISpecimenExchangeState
	{
		public SpecimenExchange(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{ }




		#region ISpecimenExchangeState Members

		public void ExecutePostLoadActions()
		{
			this.GetOMObject<Rendario.XT.Instrument.gen.ISpecimenExchange>().ExecutePostLoadActions();
		}

		public SpecimenExchangeState ActualValue
		{
			get
			{
				// Nothing is stored here; each read returns the State reported by the object-model
				// ISpecimenExchange.
				return this.GetOMObject<Rendario.XT.Instrument.gen.ISpecimenExchange>().State;
			}
		}

		#endregion





		private event EventHandler<EventArgs<SpecimenExchangeState>> actualValueChanged;

		private void SpecimenExchange_OnStateChanged(SpecimenExchangeState state)
		{
			// The handler is copied to a local first, so a subscriber removed after the null check
			// cannot cause a null invocation.
			EventHandler<EventArgs<SpecimenExchangeState>> handler = actualValueChanged;
			if (handler != null)
			{
				handler(this, new EventArgs<SpecimenExchangeState>(state));
			}
		}
	}
}
