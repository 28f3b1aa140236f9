// Added: the magnification that a holder calibration was made at (index and nominal value), written from its callers.
using System.Runtime.Serialization;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Applications.Tomography.Datamodel.HolderCalibration
{
    [DataContract]
    public class Magnification : IMagnification
    {
        /// <summary>
        /// Casts index to uint, so in an unchecked context a negative value wraps: -1 becomes
        /// 4294967295. DisplayValue starts equal to the nominal magnification.
        /// </summary>
        public Magnification(int index, double nominalMagnification)
        {
            Index = (uint)index;
            NominalMagnification = nominalMagnification;
            DisplayValue = nominalMagnification;
        }

        public object IOMSource { get; set; }

        /// <summary>
        /// Only Index and NominalMagnification are data members, so a saved holder calibration
        /// keeps just these two; DisplayValue, the lens and sub modes, the calibration values and
        /// the rotation are not written to the file.
        /// </summary>
        [DataMember]
        public uint Index { get; set; }

        public ObjectiveLensMode ObjectiveLensMode { get; set; }

        [DataMember]
        public double NominalMagnification { get; set; }

        public double DisplayValue { get; set; }

        public bool IsCalibrated { get; set; }

        public double CalibratedMagnification { get; set; }

        public double ImageRotation { get; set; }

        public OpticalSubMode OpticalSubMode { get; set; }
    }
}
