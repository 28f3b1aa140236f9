/*
 * Reports charge control as unavailable: IsAvailable is always false, and reading or writing
 * Enabled, or reading Name, throws ChargeControlNotSupportedException.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
	internal class ChargeControl : IChargeControl
	{
		public ChargeControl(ISessionInformation sessionInformation)
		{
		}

		public bool IsAvailable => false;

		public bool Enabled
		{
			get => throw new ChargeControlNotSupportedException();
			set => throw new ChargeControlNotSupportedException();
		}

		public string Name => throw new ChargeControlNotSupportedException();
	}
}
