/*
 * Keeps two separate in-memory stores for a cap probe alignment object. The first is a dictionary
 * of tilt-angle/sensitivity calibrations keyed by a running integer ID. The second is a list of
 * training records matched by tilt angle. Calibrations are added, read and deleted by ID. Training
 * data is written through UpdateTrainedValue and read back through IsTrained.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL.Alignments
{
	internal class CapProbeAlignments : ObjectModelObject, Rendario.Applications.SAL.Alignments.ICapProbeAlignments, IIsAvailable
	{
		private class Record
		{
			public Angle TiltAngle { get; set; }

			public bool IsTrained { get; set; }

			public Voltage TrainedValue { get; set; }

			public bool IsWorkingDistanceAvailable { get; set; }

			public Length WorkingDistance { get; set; }

			public Record(Angle tiltAngle, bool isTrained, Voltage trainedValue, bool isWorkingDistanceAvailable, Length workingDistance)
			{
				TiltAngle = tiltAngle;
				IsTrained = isTrained;
				TrainedValue = trainedValue;
				IsWorkingDistanceAvailable = isWorkingDistanceAvailable;
				WorkingDistance = workingDistance;
			}
		}

		private List<Record> records = new List<Record>();

		/// <summary>
		/// Next ID to hand out. It only increments, so IDs are never reused after
		/// DeleteCalibration, and DeleteAllCalibrations does not reset it. For example, add, add,
		/// delete 0, add gives IDs 0, 1 and 2, and CalibrationCount 2.
		/// </summary>
		private int calibrationsCount;

		private Dictionary<int, Tuple<Angle, double>> calibrations = new Dictionary<int, Tuple<Angle, double>>();

		public CapProbeAlignments(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}

		public void AddCalibration(Angle tiltAngle, double sensitivity)
		{
			calibrations.Add(calibrationsCount++, new Tuple<Angle, double>(tiltAngle, sensitivity));
		}

		public int CalibrationCount => calibrations.Count;

		public void DeleteAllCalibrations()
		{
			calibrations.Clear();
		}

		public void DeleteCalibration(int valueID)
		{
			calibrations.Remove(valueID);
		}

		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException if valueID was never issued or has
		/// been deleted.
		/// </summary>
		public void GetCalibration(int valueID, out Angle tiltAngle, out double sensitivity)
		{
			tiltAngle = calibrations[valueID].Item1;
			sensitivity = calibrations[valueID].Item2;
		}

		public void GetValueWithStatistics(int nSamples, out double mean, out double sigma, out double max, out double min)
		{
			mean = 0.0;
			sigma = 0.0;
			max = 0.0;
			min = 0.0;
		}

		public bool IsCalibrated(Angle tiltAngle, out double sensitivity)
		{
			sensitivity = 0.0;
			return true;
		}

		public bool IsTrained(Angle tiltAngle, out Voltage trainedValue, out bool isWorkingDistanceAvailable, out Length workingDistance)
		{
			// Matching uses Angle's == operator. With no match, every out value is zeroed and
			// false is returned, so false covers both an untrained record and no record at all.
			Record record = records.FirstOrDefault((Record r) => r.TiltAngle == tiltAngle);
			if (record == null)
			{
				trainedValue = new Voltage(0.0);
				isWorkingDistanceAvailable = false;
				workingDistance = new Length(0.0);
				return false;
			}
			tiltAngle = record.TiltAngle;
			trainedValue = record.TrainedValue;
			isWorkingDistanceAvailable = record.IsWorkingDistanceAvailable;
			workingDistance = record.WorkingDistance;
			return record.IsTrained;
		}

		public void UpdateTrainedValue(Angle tiltAngle, bool isTrained, Voltage trainedValue, bool isWorkingDistanceAvailable, Length workingDistance)
		{
			// Replaces rather than edits: any record for this angle is removed and the new one
			// appended. This keeps one record per angle as long as all writes go through here.
			Record record = records.FirstOrDefault((Record r) => r.TiltAngle == tiltAngle);
			if (record != null)
			{
				records.Remove(record);
			}
			records.Add(new Record(tiltAngle, isTrained, trainedValue, isWorkingDistanceAvailable, workingDistance));
		}
	}
}
