using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	/// <summary>
	/// Specimen exchange API.
	/// </summary>
	internal class SpecimenExchange : IsAvailableDefault, ISpecimenExchangeState
	{
		#region Fields

		private SpecimenExchangeState state;
		/// <summary>
		/// ActualValue reads the state field, which the setter updates, so it returns the
		/// current state. Change events carry the new state.
		/// </summary>
		private SpecimenExchangeState actualValue = SpecimenExchangeState.Error;

		#endregion

		#region Constructor
		/// <summary>
		/// SpecimenExchange state
		/// </summary>
		public SpecimenExchange()
		{
			this.state = SpecimenExchangeState.Error;
		}

		#endregion

		#region ISampleExchangeState implementation
		/// <summary>
		/// Specimen exchange state
		/// </summary>
		public SpecimenExchangeState ActualValue
		{
			get { return state; }
		}

		/// <summary>
		/// Set sample exchange state
		/// </summary>
		/// <param name="state"></param>
		public void SetSpecimenExchangeState(SpecimenExchangeState state)
		{
			// The event fires only on a real change. Setting the same state twice notifies once.
			if (this.state != state)
			{
				this.state = state;
				var handler = actualValueChanged;
				if (handler != null)
				{
					handler(this, new EventArgs<SpecimenExchangeState>(state));
				}
			}
		}

		/// <summary>
		/// New actual value object
		/// </summary>
		private event EventHandler<EventArgs<SpecimenExchangeState>> actualValueChanged;

		/// <summary>
		/// New actual value object
		/// </summary>
		public event EventHandler<EventArgs<SpecimenExchangeState>> ActualValueChanged
		{
			add { actualValueChanged += value; }
			remove { actualValueChanged -= value; }
		}

		#endregion


	}
}
