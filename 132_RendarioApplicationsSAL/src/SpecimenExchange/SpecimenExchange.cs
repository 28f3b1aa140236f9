/*
 * Mirrors the object-model specimen exchange: it forwards the post-load action call and converts
 * the object-model state to the SAL SpecimenExchangeState enum.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument = Rendario.SharedObjects.SharedInstrument;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class SpecimenExchange : ObjectModelObject, ISpecimenExchangeState
	{
		public SpecimenExchange(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}

		public void ExecutePostLoadActions()
		{
			this.GetOMObject<xTInstrument.ISpecimenExchange>().ExecutePostLoadActions();
		}

		public SpecimenExchangeState ActualValue
		{
			get
			{
				// A direct enum cast, so values map by their underlying number, not by name.
				return (SpecimenExchangeState)this.GetOMObject<xTInstrument.ISpecimenExchange>().State;
			}
		}

		private event EventHandler<global::Rendario.EventArgs<SpecimenExchangeState>> actualValueChanged;

		private void SpecimenExchange_OnStateChanged(xTInstrument.SpecimenExchangeState state)
		{
			// Applies the same numeric cast before raising actualValueChanged; with no listener,
			// nothing is raised.
			this.actualValueChanged?.Invoke(this, new global::Rendario.EventArgs<SpecimenExchangeState>((SpecimenExchangeState)state));
		}
	}
}
