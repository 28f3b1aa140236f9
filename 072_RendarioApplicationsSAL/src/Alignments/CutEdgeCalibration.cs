/*
 * Stores and looks up cut edge calibration offsets on the object model, keyed by high voltage,
 * aperture index and spot angle. Both methods shift the caller's aperture index by
 * CutEdgeCalibrationApertureOffset before it reaches the ICutEdgeCalibration COM interface. Each
 * logs the request through SalLogger first and rethrows a COMException as a SALException with the
 * original attached. Reading a key that has no record yields Point<Length>.Empty rather than an
 * error.
 */
using System;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Alignments;

namespace Rendario.Applications.SAL.Alignments
{
	/// <summary>
	/// Cut edge calibration offsets.
	/// </summary>
	class CutEdgeCalibration : ObjectModelObject, 
                               ICutEdgeCalibration, 
                               IIsAvailable
	{
		public CutEdgeCalibration(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) 
		{
            // Starting at zero means aperture indices reach the object model unchanged until a
            // caller sets another offset.
            this.CutEdgeCalibrationApertureOffset = 0;
		}
        
        /// <summary>
        /// Added to every apertureIndex on both set and get, so a record is found again only under
        /// the same offset. For example, index 2 with offset 1 is stored under key 3, while reading
        /// index 2 after resetting the offset to 0 looks up key 2.
        /// </summary>
        public int CutEdgeCalibrationApertureOffset { get; set; }
        
        public void SetCutEdgeCalibrationOffset(Voltage highVoltage, int apertureIndex, Angle spotAngle, Length offsetX, Length offsetY)
        {
            try
            {
                Applications.SAL.SalLogger.Log( string.Format("Setting Cut Edge Calibration Offset: HighVoltage: {0}, ApertureIndex: {1}, \r\n\t\t\t\t\t" +
					"Aperture Offset: {2}, Spot Angle: {3}, Offset X: {4}, Offset Y: {5}", highVoltage, apertureIndex, CutEdgeCalibrationApertureOffset, spotAngle, offsetX, offsetY) );
				// The quantities are cast to double for the COM call, and the stored aperture key
				// is the shifted index, which is the value the error message below reports.
				GetOMObject<Rendario.XT.Instrument.gen.ICutEdgeCalibration>().AddRecord((double)highVoltage, apertureIndex + CutEdgeCalibrationApertureOffset, (double)spotAngle, (double)offsetX, (double)offsetY);
                
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new SALException(string.Format("Could not set the cut edge calibration offset ({0},{1}). Parameters are: Voltage : {2}, \r\n\t\t\t\t\t" +
                    "Aperture Index : {3}, and Spot Angle : {4} ", offsetX, offsetY, highVoltage, apertureIndex + CutEdgeCalibrationApertureOffset, spotAngle), e);
            }
        }

		public Point<Length> GetCutEdgeCalibrationOffset(Voltage highVoltage, int apertureIndex, Angle spotAngle)
		{
            try
            {
				Applications.SAL.SalLogger.Log( string.Format("Getting Cut Edge Calibration Offset: HighVoltage: {0}, ApertureIndex: {1}, \r\n\t\t\t\t\t" +
                    "Aperture Offset: {2}, Spot Angle: {3}", highVoltage, apertureIndex, CutEdgeCalibrationApertureOffset, spotAngle) );
                double offsetX, offsetY;
            
                Point<Length> voltages = Point<Length>.Empty;
                // GetRecord returns false when no record matches; the out offsets are then ignored
                // and the Empty point is returned.
                if (GetOMObject<Rendario.XT.Instrument.gen.ICutEdgeCalibration>().GetRecord((double)highVoltage, apertureIndex + CutEdgeCalibrationApertureOffset,
                    (double)spotAngle, out offsetX, out offsetY))
                {
                    // The offsets are wrapped as Length values with SIPrefix.None.
                    voltages = new Point<Length>(new Length(offsetX, Rendario.Common.Types.SIPrefix.None), new Length(offsetY, Rendario.Common.Types.SIPrefix.None));
                }

                return voltages;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new SALException(string.Format("Could not get the cut edge calibration offset. Parameters are: Voltage : {0}, \r\n\t\t\t\t\t" +
                    "Aperture Index : {1}, and Spot Angle : {2} ", highVoltage, apertureIndex + CutEdgeCalibrationApertureOffset, spotAngle), e);
            }
        }
	}
}
