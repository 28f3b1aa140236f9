/*
 * Holds camera length data for one objective lens mode as plain settable properties. There is no
 * validation or change notification, so whatever a caller assigns is returned unchanged.
 */
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class CameraLength : ICameraLength
    {
        #region ICameraLength

        #region public attributes

        public object IOMSource { get; set; }

        /// <summary>
        /// Index is unsigned, so negative values cannot be stored.
        /// </summary>
        public uint Index { get; set; }
        public ObjectiveLensMode ObjectiveLensMode
        {
            get;
            set;
        }
        public double NominalCameraLength
        {
            get;
            set;
        }
        public double DisplayValue
        {
            get;
            set;
        }
        public bool IsCalibrated
        {
            get;
            set;
        }
        public double CalibratedCameraLength
        {
            get;
            set;
        }
        public double DiffractionPatternRotation
        {
            get;
            set;
        }

        #endregion

        #endregion
    }
}
