// Added: the images of the last tilt of the running tilt series, written from its callers. A single position has one
// area named after the position, a helical one an area for each of its numbered parts, a batch position an area for
// each of its exposure areas. Each area's image is saved under the file name prefix of its storage parameters.
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.Data
{
    public class LastTiltData : ILastTiltData
    {
        private string[] _areaNames = new string[0];
        private MicroscopeImage[] _images = new MicroscopeImage[0];
        private IImageStorageParameters[] _storageParameters = new IImageStorageParameters[0];

        public void InitializeForSinglePosition(string positionName) => Initialize(new[] { positionName });

        public void InitializeForSinglePositionHelical(string positionName, int numberOfAreas) =>
            Initialize(Enumerable.Range(1, numberOfAreas).Select(area => $"{positionName}_{area}").ToArray());

        public void InitializeForBatchPosition(IReadOnlyCollection<IPositionTemplateArea> exposureTemplateAreas) =>
            Initialize(exposureTemplateAreas.Select(area => area.Name).ToArray());

        public string GetFullPositionName(int areaIndex) => _areaNames[areaIndex];

        public void SetImageData(int areaIndex, MicroscopeImage image) => _images[areaIndex] = image;

        public MicroscopeImage GetMainImage(int areaIndex) =>
            _images[areaIndex] ?? throw new InvalidOperationException($"No image of area {_areaNames[areaIndex]} was acquired at this tilt.");

        public void SetImageStorageParameters(int areaIndex, IImageStorageParameters imageStorageParameters) =>
            _storageParameters[areaIndex] = imageStorageParameters;

        public IImageStorageParameters GetImageStorageParameters(int areaIndex) => _storageParameters[areaIndex];

        public IEnumerable<Tuple<string, MicroscopeImage>> GetImageDataToPersist(int areaIndex)
        {
            if (_storageParameters[areaIndex] != null && _images[areaIndex] != null)
                yield return Tuple.Create(_storageParameters[areaIndex].FileNamePrefix, _images[areaIndex]);
        }

        private void Initialize(string[] areaNames)
        {
            _areaNames = areaNames;
            _images = new MicroscopeImage[areaNames.Length];
            _storageParameters = new IImageStorageParameters[areaNames.Length];
        }
    }
}
