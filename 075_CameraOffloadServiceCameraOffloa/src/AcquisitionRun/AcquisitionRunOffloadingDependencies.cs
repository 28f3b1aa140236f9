using CameraOffloadService.Configuration;
using CameraOffloadService.ThirdPartyWrappers.Interfaces.DMP;
using Core.Shared.Utilities.Interfaces.Dispatcher;
using Core.Shared.Utilities.Interfaces.FileAndDisk;
using Core.Shared.Utilities.Interfaces.Performance;

namespace CameraOffloadService.CameraOffload.AcquisitionRun
{
	/// <summary>
	/// What the acquisition run offloading works with. Runs and jobs change on <see cref="Dispatcher"/>
	/// only; files are copied on <see cref="OffloadDispatcher"/>.
	/// </summary>
	public sealed class AcquisitionRunOffloadingDependencies
	{
		public IDispatcher Dispatcher { get; set; }
		public IDispatcher OffloadDispatcher { get; set; }
		public CameraOffloadingConfiguration CameraOffloadingConfiguration { get; set; }
		public TimingConfiguration TimingConfiguration { get; set; }
		public IDMP DMP { get; set; }
		public IPerformanceMeasurements PerformanceMeasurements { get; set; }
		public IFreeSpaceProvider FreeSpaceProvider { get; set; }
		public IFileCopyService FileCopyService { get; set; }
	}
}
