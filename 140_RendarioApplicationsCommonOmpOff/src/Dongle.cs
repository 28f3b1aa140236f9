/*
 * Reports that no factory or service dongle is present, whatever the caller asks.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
	internal class Dongle : OmpBaseOffline, IDongle
	{
		public bool IsFactoryDonglePresent()
		{
			return false;
		}

		public bool IsServiceDonglePresent()
		{
			return false;
		}
	}
}
