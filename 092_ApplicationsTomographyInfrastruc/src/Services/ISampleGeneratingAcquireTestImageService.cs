/*
 * Adds to the test-image acquisition contract a setter through which implementations receive a
 * sample loader status service.
 */
using Applications.SciencesAppsShared.GridAtlas.BussinessLogic.Interfaces;
using Rendario.Applications.Common.Services;


namespace Applications.Tomography.InfrastructureWpf.Services
{
	public interface ISampleGeneratingAcquireTestImageService : IAcquireTestImageService
	{
		void SetSampleLoaderStatusService(ISampleLoaderStatusService service);
	}
}
