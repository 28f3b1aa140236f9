/*
 * Factory contract that builds image storage parameters from the offload session name, output file
 * name, image id and tilt angle in degrees. It also takes the dose fractions format, a first-step
 * flag, text to append to the file name, the area index, offloading data and the camera.
 */
using Applications.Tomography.Datamodel;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using Applications.Tomography.Tasks.Data;


namespace Applications.Tomography.Tasks
{
    public interface IImageStorageParametersFactory
    {
        IImageStorageParameters Create(string sessionNameForOffload, string outputFileName, int currentImageId, double currentTiltAngleInDegrees, DoseFractionsFormat doseFractionsFormat,
            bool isFirstStepOfTheSeries, string appendToFileName, int areaIndex, IOffloadingData offloadingData, Camera camera);
    }
}
