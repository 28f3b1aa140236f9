// Added: the offloading of a tilt series' saved image files, written from its callers (the TEM tilt image save and its
// offload task); the host that runs the camera offload client hands it in.
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Activities;
using Applications.Tomography.Tasks.Data;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.DMP
{
    public interface IImageOffloader
    {
        /// <summary>Whether images of the simulated (offline) camera are offloaded too.</summary>
        bool ShouldOffloadSimulationImages { get; }

        /// <summary>Offloads a saved image file of a tilt series in the DMP session, under the session's tomograph activity of the file.</summary>
        void OffloadFile(string sessionName, string sessionId, string positionName, MicroscopeImage image, string absoluteFilePath,
            OffloadFileType fileType, int imageId, int totalTilts, DoseFractionsFormat doseFractionsFormat, IDMPSession dmpSession,
            IDMPAcquisitionRunActivity dmpActivity);
    }
}
