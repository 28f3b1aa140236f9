/*
 * Stores cut-edge calibration offsets in memory, keyed by high voltage, aperture index and spot
 * angle, and logs every set and get through SalLogger. Aperture indices are stored relative to
 * CutEdgeCalibrationApertureOffset. Setting and getting therefore need the same offset for a
 * stored entry to be found again. A get with no match returns a zero X/Y offset instead of
 * failing.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL.Alignments
{
	internal class CutEdgeCalibration : ObjectModelObject, ICutEdgeCalibration, IIsAvailable
	{
		/// <summary>
		/// Subtracted from the index on store and added back on lookup. With offset 2, a set with
		/// index 5 stores 3, and a get with 5 finds it. If the offset is then changed to 4, that
		/// entry answers only to index 7.
		/// </summary>
		public int CutEdgeCalibrationApertureOffset { get; set; }

		private List<Record> records = new List<Record>();

		public CutEdgeCalibration(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}

		public void SetCutEdgeCalibrationOffset(Voltage highVoltage, int apertureIndex, Angle spotAngle, Length offsetX, Length offsetY)
		{
			SalLogger.Log($"Setting Cut Edge Calibration Offset: HighVoltage: {highVoltage}, ApertureIndex: {apertureIndex}, \r\n\t\t\t\tAperture Offset: {CutEdgeCalibrationApertureOffset}, Spot Angle: {spotAngle}, Offset X: {offsetX}, Offset Y: {offsetY}");
			// Any earlier entry with the same key is removed before the new one is appended, so
			// each key holds one entry.
			Record record = records.FirstOrDefault((Record r) => r.HighVoltage == highVoltage && r.ApertureIndex + CutEdgeCalibrationApertureOffset == apertureIndex && r.SpotAngle == spotAngle);
			if (record != null)
			{
				records.Remove(record);
			}
			records.Add(new Record(highVoltage, apertureIndex - CutEdgeCalibrationApertureOffset, spotAngle, offsetX, offsetY));
		}

		public Point<Length> GetCutEdgeCalibrationOffset(Voltage highVoltage, int apertureIndex, Angle spotAngle)
		{
			SalLogger.Log($"Getting Cut Edge Calibration Offset: HighVoltage: {highVoltage}, ApertureIndex: {apertureIndex}, \r\n\t\t\t\tAperture Offset: {CutEdgeCalibrationApertureOffset}, Spot Angle: {spotAngle}");
			Record record = records.FirstOrDefault((Record r) => r.HighVoltage == highVoltage && r.ApertureIndex + CutEdgeCalibrationApertureOffset == apertureIndex && r.SpotAngle == spotAngle);
			if (record != null)
			{
				return record.Offset;
			}
			return new Point<Length>(new Length(0.0), new Length(0.0));
		}

        private class Record
        {
            public Voltage HighVoltage { get; private set; }

            public int ApertureIndex { get; private set; }

            public Angle SpotAngle { get; private set; }

            public Point<Length> Offset { get; private set; }

            public Record(Voltage highVoltage, int apertureIndex, Angle spotAngle, Length offsetX, Length offsetY)
            {
                HighVoltage = highVoltage;
                ApertureIndex = apertureIndex;
                SpotAngle = spotAngle;
                Offset = new Point<Length>(new Length((double)(Quantity)offsetX), new Length((double)(Quantity)offsetY));
            }
        }
	}
}
