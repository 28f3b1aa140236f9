/*
 * Applies magnification-calibration corrections to the electron beam, either from the correction
 * table for the current conditions or, for a single grab, from values a caller supplies. The four
 * single-point settings are created once in the constructor and reused by every apply.
 * GetConditions reads scan rotation, magnification index and high voltage. ApplyMagCalCorrections
 * looks those conditions up in the table, and ApplyCorrections writes the result to the
 * single-point settings or, where those are not available, to the older MagCorr alignment. The
 * useTableCorrections flag makes table-driven applies stand down while
 * GrabImageWithMagCalCorrections holds caller-supplied values.
 */
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Imaging;
using System;
using System.Windows;

namespace Rendario.Applications.SAL.Alignments
{
    class MagCalSinglePointCorrections : IMagCalSinglePointCorrections
    {
		#region Member Variables

		/// <summary>
		/// Single-point correction switch; whether it is available decides which of the two write
		/// paths ApplyCorrections takes.
		/// </summary>
		private ISinglePointMagnificationIsOn isOn;
		private IOrthogonalitySinglePointCorrection orthogonality;
		private IMagnificationSinglePointCorrection magnification;
		private IScanRotationSinglePointCorrection scanRotation;
		#endregion

		#region IMagCalSinglePointAlignment Properties

		public ISinglePointMagnificationIsOn IsOn
		{
			get
			{
				return isOn;
			}
		}

		public IOrthogonalitySinglePointCorrection Orthogonality
		{
			get
			{
				return orthogonality;
			}
		}

		public IMagnificationSinglePointCorrection Magnification
		{
			get
			{
				return magnification;
			}
		}

		public IScanRotationSinglePointCorrection ScanRotation
		{
			get
			{
				return scanRotation;
			}
		}
		#endregion

		/// <summary>
		/// If false, don't apply corrections just because we can.
		/// </summary>
		private bool useTableCorrections = true;

		public MagCalSinglePointCorrections(ISessionInformation sessionInfo)
		{
			isOn = SalLogger.Create<SinglePointMagnificationIsOn, ISinglePointMagnificationIsOn>(
				sessionInfo,
				"Instrument.Beams.ElectronBeam.MagnificationSinglePointCorrection.IsOn");

			orthogonality = SalLogger.Create<OrthogonalitySinglePointCorrection, IOrthogonalitySinglePointCorrection>(
				sessionInfo,
				"Instrument.Beams.ElectronBeam.MagnificationSinglePointCorrection.Orthogonality");

			magnification = SalLogger.Create<MagnificationSinglePointCorrection, IMagnificationSinglePointCorrection>(
				sessionInfo,
				"Instrument.Beams.ElectronBeam.MagnificationSinglePointCorrection.Magnification");

			scanRotation = SalLogger.Create<ScanRotationSinglePointCorrection, IScanRotationSinglePointCorrection>(
				sessionInfo,
				"Instrument.Beams.ElectronBeam.MagnificationSinglePointCorrection.ScanRotation");
		}

		/// <summary>
		/// Applies caller-supplied corrections, merged with the current conditions, and grabs one
		/// image with them in place.
		/// </summary>
		public IAdornedBitmapSource GrabImageWithMagCalCorrections(BeamType imagingSourceType, ImageGrabSettings grabSettings, MagCalCorrectionValues correctionValues)
		{
			try
			{
				// Cleared first so that any ApplyMagCalCorrections call made before the finally
				// block runs returns early instead of overwriting the values applied below.
				useTableCorrections = false;

				// first get all the conditions
				var microscopeInterface = Microscope.GetMicroscopeInterface() as IMicroscopeAlignments;

				var fixedCorrectionsTable = microscopeInterface.Alignments.MagCalCorrectionsTable as MagCalCorrectionsTable;

				// The table combines the current conditions with the caller's values, and the
				// result, not correctionValues itself, is what gets applied.
				var valuesForStoring = fixedCorrectionsTable.GetValuesForStoring(this.GetConditions(), correctionValues);
				this.ApplyCorrections(imagingSourceType, valuesForStoring);

				return Microscope.GetMicroscopeInterface().Imaging.GrabAdornedBitmapSource(imagingSourceType, grabSettings);
			}
			finally
			{
				// Restored even when the lookup, the apply or the grab throws, so table-driven
				// corrections resume afterwards.
				useTableCorrections = true;
			}
		}

		public void ApplyMagCalCorrections()
		{
			if (!useTableCorrections)
			{
				SalLogger.LogWarning("Not applying mag cal corrections because useTableCorrections is turned off, and it will be set by GrabImageWithMagCalCorrections call.");
				return;
			}

			var microscopeInterface = Microscope.GetMicroscopeInterface() as IMicroscopeAlignments;

			// first get all the conditions
			MagCalCorrectionValues magCalCorrectionValues = null;
			MagCalConditions conditions = null;

			// conditions is only filled in when table data exists; it is read below only when the
			// values are non-null, and that can only happen if this branch ran.
			if (microscopeInterface.Alignments.MagCalCorrectionsTable.IsMagCalCorrectionDataAvailable())
			{
				conditions = GetConditions();
				magCalCorrectionValues = microscopeInterface.Alignments.MagCalCorrectionsTable.GetMagCalCorrectionValues(conditions);
			}
			if (magCalCorrectionValues != null &&
				magCalCorrectionValues.XCorrection != null &&
				magCalCorrectionValues.YCorrection != null)
			{
				ApplyCorrections(conditions.BeamType, magCalCorrectionValues);
			}
			else
			{
				// Incomplete values are logged and also switch off the older electron-beam
				// magnification correction; when no values were found at all, only the
				// single-point switch below is touched.
				if(magCalCorrectionValues != null && (magCalCorrectionValues.XCorrection == null ||
					magCalCorrectionValues.YCorrection == null ))
				{
					SalLogger.LogError($"Couldn't apply mag cal values because X/Y Correction was null.\nConditions: {conditions}\nValues: {magCalCorrectionValues}");

					// if the mag cal values are incorrect, there may be earlier versions on the microscope that
					// already applied the corrections to the values in Instrument.  Increasing the opportunity to
					// remove this older correction values.  Fixed BZ 50222
					IElectronBeam electronBeam = Microscope.GetMicroscopeInterface().Beams.ElectronBeam;
					if (electronBeam.MagnificationCorrectionIsOn.IsAvailable && electronBeam.MagnificationCorrectionIsOn.TargetValue)
					{
						electronBeam.MagnificationCorrectionIsOn.TargetValue = false;
					}
				}


				// When nothing could be applied, single-point correction is left off; it is
				// written only if it is currently on.
				if (IsOn.IsAvailable && IsOn.TargetValue)
				{
					IsOn.TargetValue = false;
				}
			}
		}

		/// <summary>
		/// Acts only on electron-beam conditions and returns without changes for any other beam
		/// type. GetConditions always reports ElectronBeam, so table-driven applies always reach
		/// the body.
		/// </summary>
		private void ApplyCorrections(BeamType beamType, MagCalCorrectionValues magCalCorrectionValues)
		{
			var microscopeInterface = Microscope.GetMicroscopeInterface() as IMicroscopeAlignments;

			//if the imaging source does not use the e-beam, it cannot adjust to the magCal single point alignments
			if (beamType == BeamType.ElectronBeam)
			{
				IElectronBeam electronBeam = Microscope.GetMicroscopeInterface().Beams.ElectronBeam;
				// Use single point corrections?  See if it's available (minspec scopes won't, fix BZ 14851)
				if (isOn.IsAvailable)
				{
					// The older magnification correction is switched off before the single-point
					// one is switched on, so the two are not left on together.
					if (electronBeam.MagnificationCorrectionIsOn.IsAvailable && electronBeam.MagnificationCorrectionIsOn.TargetValue)
					{
						electronBeam.MagnificationCorrectionIsOn.TargetValue = false;
					}
					if (!isOn.TargetValue)
					{
						isOn.TargetValue = true;
					}

					double rotationValue = magCalCorrectionValues.Rotation.GetValue(AngleUnit.Radian);
					// Each of the three values is written only when its setting is available and
					// the value differs from the current one, so repeated applies under unchanged
					// conditions make no writes.
					if (scanRotation.IsAvailable && scanRotation.ActualValue != rotationValue)
					{
						scanRotation.ActualValue = rotationValue;
                    }

                    // X and Y corrections are packed into one Point for the single-point
                    // magnification setting; the table path has already checked that both are
                    // non-null.
                    Point magCorrectionValue = new Point(
						magCalCorrectionValues.XCorrection.Value,
						magCalCorrectionValues.YCorrection.Value);

					if (magnification.IsAvailable && magnification.ActualValue != magCorrectionValue)
					{
						magnification.ActualValue = magCorrectionValue;
                    }

					double orthoValue = magCalCorrectionValues.Orthogonality.GetValue(AngleUnit.Radian);
					if (orthogonality.IsAvailable && orthogonality.ActualValue != orthoValue)
					{
						orthogonality.ActualValue = orthoValue;
					}
				}
				else
				{
					// if the single point alignment is not available (e.g. Helios DualBeam) then use the older. BZ 14851
					var magCorrAlignment = microscopeInterface.Alignments.ElectronOpticsAlignment.MagCorr;
					// Fallback for instruments without the single-point setting: the X and Y
					// corrections are written into the MagCorr values, then a record is added and
					// saved, in that order.
					if (magCorrAlignment != null && magCorrAlignment.IsAvailable)
					{
						magCorrAlignment.MagCorrLX.ActualValue = magCalCorrectionValues.XCorrection.Value;
						magCorrAlignment.MagCorrFY.ActualValue = magCalCorrectionValues.YCorrection.Value;
						magCorrAlignment.MagCorrFX.ActualValue = magCalCorrectionValues.YCorrection.Value;
						magCorrAlignment.MagCorrLY.ActualValue = magCalCorrectionValues.XCorrection.Value;

						magCorrAlignment.MagCorrAddRecord.Start();
						magCorrAlignment.MagCorrSave.Start();
					}
				}
			}
		}

		/// <summary>
		/// Gets the MagCal Conditions given using the microscope settings, and the settings given.
		/// </summary>
		/// <returns></returns>
		private MagCalConditions GetConditions()
		{
			var microscopeInterface = Microscope.GetMicroscopeInterface();

			var microscopeAlignments = microscopeInterface as IMicroscopeAlignments;

			BeamType beamType = BeamType.ElectronBeam;

			Angle scanRotation = new Angle();
			// Stays 0 when the magnification index is not available, and becomes the GainRange
			// used for the table lookup.
			int magIndex = 0;

			scanRotation = microscopeInterface.Beams.ElectronBeam.ScanRotation.ActualValue;

			if (microscopeAlignments.Alignments.ElectronOpticsAlignment.MagnificationIndex.IsAvailable)
			{
				magIndex = microscopeAlignments.Alignments.ElectronOpticsAlignment.MagnificationIndex.TargetValue;
			}

			// This code snippet treats every value that is between 0-45 or 135-225 or 315-360 inclusive as 0 degrees. All other ranges are set to 90 degrees.
			Double degrees = Math.Abs(scanRotation.GetValue(AngleUnit.Degree) % 360);
			// For example, 30° or 200° snaps to 0° and 100° or 300° snaps to 90°. Because % keeps
			// the sign before Math.Abs is applied, -100° becomes 100° and so maps to 90°, while
			// 720° gives 0°.
			if ((degrees >= 0.0 && degrees <= 45.0) || (degrees >= 135.0 && degrees <= 225.0) || (degrees >= 315.0))
			{
				scanRotation = new Angle(0, AngleUnit.Degree);
			}
			else
			{
				scanRotation = new Angle(90, AngleUnit.Degree);
			}

			// The voltage comes from the high-voltage target value, not from a measured value.
			return new MagCalConditions
			{
				BeamType = beamType,
				GainRange = magIndex,
				ScanRotation = scanRotation,
				Voltage = microscopeInterface.Beams.ElectronBeam.HighVoltage.TargetValue
			};
		}
    }
}
