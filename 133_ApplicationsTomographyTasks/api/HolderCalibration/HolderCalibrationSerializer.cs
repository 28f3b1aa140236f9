// Added: saves a holder calibration, written from its callers: its deviations ordered by tilt angle, written as the
// `<name>.xml` data contract file in the given folder, which the holder calibration checks and readers load.
using System.IO;
using Applications.Tomography.Datamodel.HolderCalibration.Reader;
using Applications.Tomography.Datamodel.Serialization;

namespace Applications.Tomography.Datamodel.HolderCalibration
{
    public class HolderCalibrationSerializer : IHolderCalibrationSerializer
    {
        /// <summary>The classes that stand behind the holder calibration's interfaces in the file.</summary>
        public static readonly System.Type[] KnownTypes =
        {
            typeof(HolderCalibration), typeof(HolderCalibrationSettings), typeof(Magnification)
        };

        private readonly TiltAngleSorter _tiltAngleSorter;

        public HolderCalibrationSerializer(TiltAngleSorter tiltAngleSorter)
        {
            _tiltAngleSorter = tiltAngleSorter;
        }

        public void SaveInAllFormats(IHolderCalibration holderCalibration, string directory, string fileName)
        {
            Directory.CreateDirectory(directory);
            holderCalibration.ListOfTiltAngleDeviation = _tiltAngleSorter.Sort(holderCalibration.ListOfTiltAngleDeviation);
            new DataContractToXml<IHolderCalibration>(KnownTypes).Save(Path.Combine(directory, fileName + ".xml"), holderCalibration);
        }
    }
}
