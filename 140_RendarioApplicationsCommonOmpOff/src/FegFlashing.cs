/*
 * Reports and runs FEG flashing as OfflineConfiguration directs. AdvisedFlashing maps the
 * configured advice onto a flashing type. Each Start method either throws at once, when the
 * configuration says so, or starts a task. That task sleeps for the configured number of seconds
 * and then raises FlashingCompleted with the configured success flag.
 */
using Rendario.Applications.Common.Omp.Interface;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Rendario.Applications.Common.Omp.Offline
{
	public class FegFlashing : IFegFlashing, IFegFlashingEvents
	{
		public event Action<FegFlashingType> AdvisedFlashingChanged = delegate
		{
		};

		public event Action<bool> FlashingCompleted = delegate
		{
		};

		/// <summary>
		/// Events is this same object, so handlers attached through either reference are the same
		/// handlers.
		/// </summary>
		public IFegFlashingEvents Events => this;

		public FegFlashingType AdvisedFlashing
		{
			get
			{
				if (!OfflineConfiguration.FegFlashingSupported)
				{
					return FegFlashingType.None;
				}
				switch (OfflineConfiguration.AdvicedFegFlashing)
				{
				case FegFlashingConfigType.None:
					return FegFlashingType.None;
				case FegFlashingConfigType.HighTemp:
					return FegFlashingType.HighTemp;
				case FegFlashingConfigType.LowTemp:
					return FegFlashingType.LowTemp;
				case FegFlashingConfigType.Both:
					return FegFlashingType.Both;
				case FegFlashingConfigType.Random:
					return RandomFegFlashing();
				default:
					throw new SourceException($"Unknown adviced FEG flashing configuration option: '{OfflineConfiguration.AdvicedFegFlashing}'.");
				}
			}
		}

		public void StartHighTemperatureFlashing()
		{
			if (!OfflineConfiguration.FegFlashingSupported)
			{
				throw new NotSupportedException();
			}
			if (OfflineConfiguration.HighTempFlashingThrows)
			{
				throw new SourceException("High Temperature FEG flashing failed!");
			}
			// FlashingCompleted is raised on a thread-pool thread, not the caller's thread; its
			// argument is true unless HighTempFlashingFails is set.
			Task.Run(delegate
			{
				Thread.Sleep(TimeSpan.FromSeconds(OfflineConfiguration.HighTemperatureFegFlashingTimeoutInSeconds));
				this.FlashingCompleted?.Invoke(!OfflineConfiguration.HighTempFlashingFails);
			});
		}

		public void StartLowTemperatureFlashing()
		{
			if (!OfflineConfiguration.FegFlashingSupported)
			{
				throw new NotSupportedException();
			}
			if (OfflineConfiguration.LowTempFlashingThrows)
			{
				throw new SourceException("Low Temperature FEG flashing failed!");
			}
			Task.Run(delegate
			{
				Thread.Sleep(TimeSpan.FromSeconds(OfflineConfiguration.LowTemperatureFegFlashingTimeoutInSeconds));
				this.FlashingCompleted?.Invoke(!OfflineConfiguration.LowTempFlashingFails);
			});
		}

		public void WaitForFlashingCompleted()
		{
			// Sleeps for both timeouts added together, whichever flashing was started, without
			// watching FlashingCompleted; with 5 s and 3 s it waits 8 s.
			Thread.Sleep(TimeSpan.FromSeconds(OfflineConfiguration.HighTemperatureFegFlashingTimeoutInSeconds + OfflineConfiguration.LowTemperatureFegFlashingTimeoutInSeconds));
		}

		private static FegFlashingType RandomFegFlashing()
		{
			// Seeded from the current second, so calls within the same second return the same
			// type.
			switch (new Random(DateTime.Now.Second).Next(3))
			{
			case 0:
				return FegFlashingType.None;
			case 1:
				return FegFlashingType.HighTemp;
			case 2:
				return FegFlashingType.LowTemp;
			default:
				return FegFlashingType.Both;
			}
		}
	}
}
