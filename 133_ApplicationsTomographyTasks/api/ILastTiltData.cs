// Added: the images of the last tilt of the running tilt series, one for each area that the position acquires, written
// from its callers: it is set up for the position's areas, an acquisition sets an area's image and the later steps of
// the tilt read it; the acquisition names each image's file by its storage parameters, and saving writes them.
using System;
using System.Collections.Generic;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.Data
{
    public interface ILastTiltData
    {
        void InitializeForSinglePosition(string positionName);

        void InitializeForSinglePositionHelical(string positionName, int numberOfAreas);

        void InitializeForBatchPosition(IReadOnlyCollection<IPositionTemplateArea> exposureTemplateAreas);

        string GetFullPositionName(int areaIndex);

        void SetImageData(int areaIndex, MicroscopeImage image);

        MicroscopeImage GetMainImage(int areaIndex);

        void SetImageStorageParameters(int areaIndex, IImageStorageParameters imageStorageParameters);

        IImageStorageParameters GetImageStorageParameters(int areaIndex);

        /// <summary>The file name (without extension) and image of each image of the area to be saved at this tilt.</summary>
        IEnumerable<Tuple<string, MicroscopeImage>> GetImageDataToPersist(int areaIndex);
    }
}
