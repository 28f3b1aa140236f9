/*
 * Manages capacity probe calibration records on the instrument's object model, each record pairing
 * a stage tilt angle with a sensitivity value. Each calibration member asks the base class's
 * GetOMObject for the ICapProbeCalibration COM interface. Angle arguments are converted to plain
 * degrees on the way in, and degree values are wrapped back into Angle on the way out. Any
 * COMException becomes a SALException whose message carries the call's parameters.
 */
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>
    /// Capacity Probe alignments
    /// </summary>
    class CapProbeAlignments : ObjectModelObject, ICapProbeAlignments, IIsAvailable
    {
        public bool IsTrained(Angle tiltAngle, out Voltage trainedValue, out bool isWorkingDistanceAvailable, out Length workingDistance)
        {
            throw new NotImplementedException("CapProbe Alignments are not supported on this system.");
        }

        public void UpdateTrainedValue(Angle tiltAngle, bool isTrained, Voltage trainedValue, bool isWorkingDistanceAvailable, Length workingDistance)
        {
            throw new NotImplementedException("CapProbe Alignments are not supported on this system.");
        }

        /// <summary>
        /// sessionInfo and objectName go straight to ObjectModelObject and this class keeps no
        /// fields, so every call goes through to the object model.
        /// </summary>
        public CapProbeAlignments(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }

        #region ICapProbeAlignments Members

        public void AddCalibration(Angle tiltAngle, double sensitivity)
        {
            try
            {
                // The COM call takes the tilt in degrees, so an Angle built as 30 degrees is sent
                // as 30.0 whatever unit was used to build it; sensitivity passes through
                // unchanged.
                GetOMObject<Rendario.XT.Instrument.gen.ICapProbeCalibration>().AddCalibration(tiltAngle.GetValue(AngleUnit.Degree), sensitivity);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // Only e.Message is copied into the SALException text; the COMException itself is
                // not attached as the inner exception.
                throw new SALException("Could add capProbe calibration. Angle: " + tiltAngle + " sensitivity: " + sensitivity + ". Exception: " +
                    e.Message);
            }
        }

        public int CalibrationCount
        {
            get
            {
                try
                {
                    int count;
                    // The count arrives through an out parameter, so it is read into a local and
                    // then returned.
                    GetOMObject<Rendario.XT.Instrument.gen.ICapProbeCalibration>().GetCalibrationCount(out count);
                    return count;
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    throw new SALException("Cannot get capProbe calibration count. Exception:" + e.Message);
                }
            }
        }

        public void DeleteAllCalibrations()
        {
            try
            {
                GetOMObject<Rendario.XT.Instrument.gen.ICapProbeCalibration>().DeleteAllCalibrations();
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new SALException("Cannot delete capProbe calibrations. Exception:" + e.Message);
            }
        }

        public void DeleteCalibration(int valueID)
        {
            try
            {
                // No range check is made here; an id that the object model rejects with a
                // COMException reaches the caller as a SALException naming that id.
                GetOMObject<Rendario.XT.Instrument.gen.ICapProbeCalibration>().DeleteCalibration(valueID);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new SALException("Cannot delete capProbe calibration: " + valueID + ". Exception:" + e.Message);
            }
        }

        public void GetCalibration(int valueID, out Angle tiltAngle, out double sensitivity)
        {
            double angle;
            try
            {
                // The angle comes back as a bare double in degrees and is only then wrapped into
                // an Angle; if the COM call throws, the catch rethrows, so the caller never
                // receives the out values.
                GetOMObject<Rendario.XT.Instrument.gen.ICapProbeCalibration>().GetCalibration(valueID, out angle, out sensitivity);
                tiltAngle = new Angle(angle, AngleUnit.Degree);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new SALException("Cannot get capProbe calibration: " + valueID + ". Exception:" + e.Message);
            }
        }

        public void GetValueWithStatistics(int nSamples, out double mean, out double sigma, out double max, out double min)
        {
            try
            {
                // nSamples is passed through unchecked, so zero or negative counts reach the COM
                // call as given.
                GetOMObject<Rendario.XT.Instrument.gen.ICapProbeCalibration>().GetValueWithStatistics(nSamples, out mean, out sigma, out max, out min);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new SALException("Cannot get capProbe Value With Statistics, samples: " + nSamples + ". Exception:" + e.Message);
            }
        }

        public bool IsCalibrated(Angle tiltAngle, out double sensitivity)
        {
            bool isCallibrated;
            try
            {
                // The tilt is sent in degrees, and the flag and sensitivity come back through out
                // parameters; the flag is returned only after the try has completed, so a COM
                // failure never yields a default false.
                GetOMObject<Rendario.XT.Instrument.gen.ICapProbeCalibration>().IsCalibrated(tiltAngle.GetValue(AngleUnit.Degree), out isCallibrated, out sensitivity);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new SALException("Cannot get Is Calibrated for tilt angle: " + tiltAngle + ". Exception:" + e.Message);
            }
            return isCallibrated;
        }
        #endregion
    }
}
