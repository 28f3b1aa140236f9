/*
 * Holds the main camera's acquisition settings as plain settable properties: exposure time, gain,
 * a second exposure time and correction factor for dual exposure, and a correction mode. It is
 * serializable, so the settings can travel as one object. It also implements the general camera
 * acquisition interface, so it can be passed to code that expects that type. Binning is the only
 * member of that interface that stores a value.
 */
using System;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
    [Serializable]
    public class FlucamAcqParams : IFlucamAcqParams, ICameraAcqParams
    {
        #region IFlucamAcqParams Members

        public double ExposureTime { get; set; }
        public double Gain { get; set; }
        public bool DualExposure { get; set; }
        public double ExposureTime2nd { get; set; }
        public double DualExposureCorrection { get; set; }
        public FlucamCorrectionMode CorrectionMode { get; set; }

        public ICameraReadoutParams Readout => throw new NotImplementedException();

        public ICameraExposureParams Exposure => throw new NotImplementedException();

        public ICameraShutteringParams Shuttering => throw new NotImplementedException();

        public void FromSharedAcquisition(Acquisition acqusitionSettings)
        {
            throw new NotImplementedException();
        }

        public Acquisition ToSharedAcquisition()
        {
            throw new NotImplementedException();
        }

        public ICameraDetector CameraDetector => throw new NotImplementedException();

        public void GetExposureTimeRange(out double min, out double max)
        {
            throw new NotImplementedException();
        }

        public RangeData<double> GetExposureTimeRange()
        {
            throw new NotImplementedException();
        }

        #endregion
        #region copy of ICameraAcqParams.dll entries so FlucamAcqParams can be assaigned to ICameraAcqParams (a Binning property would be ideal )
        /// <summary>
        /// Starts at 1 by 1, so a new instance reports unbinned readout with no setup.
        /// </summary>
        public IResolution Binning { get; set; } = new Resolution(1, 1);
        #endregion
    }
}
