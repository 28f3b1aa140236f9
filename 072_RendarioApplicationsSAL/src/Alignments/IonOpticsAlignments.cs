using System;
using System.Windows;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Alignments
{
	/// <summary>
	/// Exposes the ion beam alignment objects; the aperture mechanism members and aperture
	/// move/query methods throw NotSupportedException on this instrument version.
	/// </summary>
	internal class IonOpticsAlignments : IIonOpticsAlignments
	{
		ISessionInformation sessionInfo;

		private IIonBeamApertureOffsetPosition ionBeamApertureOffsetPosition;
		private IIonBeamAperturePosition ionBeamAperturePosition;
		private IIonApertureMechanism ionBdaApertureMechanism;
		private IIonApertureMechanism ionBaaApertureMechanism;

		private IIonBeamBeamShiftYCorrection ionBeamBeamShiftYCorrection;
		private IIonBeamBeamShiftXCorrection ionBeamBeamShiftXCorrection;

		private IIonBeamStigmatorCorrectionFibi ionBeamStigmatorCorrectionFibi;

		private IIonBeamStigmatorXCorrection ionBeamStigmatorXCorrection;
		private IIonBeamStigmatorYCorrection ionBeamStigmatorYCorrection;

		private IMagCorrIonAlignment magCorrIonAlignment;

		private IMagnificationFilterIndex magnificationFilterIndex;

		private IMagCalIonAlignment magCalIonAlignment;

      private IIonBeamV1_Offset ionBeamV1_Offset;
      private IIonBeamV1_Total ionBeamV1_Total;
      private IIonBeamV2_Offset ionBeamV2_Offset;
      private IIonBeamV2_Total ionBeamV2_Total;

      private IIonBeamSourceTipOffset sourceTipOffset;

      private IIonBeamBeamShiftAlignReference beamShiftAlignReference;

      private IVSuppressorAlign vSuppressorAlign;
      private IV2SupCorr v2SupCorr;
      private IV2FibAlignFibi v2FibAlignFibi;

		private IIonBeamQuadSteeringX ionBeamQuadSteeringX;
		private IIonBeamQuadSteeringY ionBeamQuadSteeringY;

		/// <summary>
		/// Gets the beam diaphragm apertures.
		/// </summary>
		public IIonApertureMechanism IonBdaApertureMechanism
		{
			get
			{
				// The ionBdaApertureMechanism field is created in the constructor but never
				// returned, because this getter always throws.
				throw new NotSupportedException("This command is not supported on this version of xT.");
			}
		}

		/// <summary>
		/// Gets the beam apertures for the Fibi aperture.
		/// </summary>
		public IIonApertureMechanism IonBaaApertureMechanism
		{
			get
			{
				// Same as the diaphragm mechanism: the created ionBaaApertureMechanism object is
				// not reachable through this getter.
				throw new NotSupportedException("This command is not supported on this version of xT.");
			}
		}

		/// <summary>
		/// Sets the aperture position.
		/// </summary>
		/// <param name="xPos">The x position.</param>
		/// <param name="yPos">The y position.</param>
		public void MoveApertureToPosition(Length xPos, Length yPos)
		{
			throw new NotSupportedException("This command is not supported on this version of xT.");
		}

		/// <summary>
		/// Gets the current aperture position from the auto aperture algorithm.
		/// </summary>
		/// <returns>The current aperturePosition.</returns>
		public Point<Length> GetCurrentAperturePosition()
		{
			throw new NotSupportedException("This command is not supported on this version of xT.");
		}

		/// <summary>
		/// iOpticsAlignmentObjectModelName is not used; every child object is bound to a fixed
		/// "Instrument.Alignments..." path instead.
		/// </summary>
		public IonOpticsAlignments(ISessionInformation sessionInfo, string iOpticsAlignmentObjectModelName)
		{
			this.sessionInfo = sessionInfo;
			// Allocate needed data members
			ionBeamApertureOffsetPosition = SalLogger.Create<IonBeamApertureOffsetPosition, IIonBeamApertureOffsetPosition>(sessionInfo, "Instrument.Alignments.Apertures.IBeamApertureOffsetPosition", "X", "Y");
			ionBeamAperturePosition = SalLogger.Create<IonBeamAperturePosition, IIonBeamAperturePosition>(sessionInfo, "Instrument.Alignments.Apertures.IBeamAperturePosition", "X", "Y");
			ionBdaApertureMechanism = SalLogger.Create<IonApertureMechanism, IIonApertureMechanism>(sessionInfo, "Instrument.Alignments.Apertures.ApertureMechanismFIB");
			ionBaaApertureMechanism = SalLogger.Create<IonApertureMechanism, IIonApertureMechanism>(sessionInfo, "Instrument.Alignments.Apertures.ApertureMechanismBAA");
			ionBeamBeamShiftXCorrection = SalLogger.Create<IonBeamBeamShiftXCorrection, IIonBeamBeamShiftXCorrection>(sessionInfo, "Instrument.Alignments.IonOptics.BSCorrX_FIB");
			ionBeamBeamShiftYCorrection = SalLogger.Create<IonBeamBeamShiftYCorrection, IIonBeamBeamShiftYCorrection>(sessionInfo, "Instrument.Alignments.IonOptics.BSCorrY_FIB");
			ionBeamStigmatorCorrectionFibi = SalLogger.Create<IonBeamStigmatorCorrectionFibi, IIonBeamStigmatorCorrectionFibi>(sessionInfo, "Instrument.Alignments.IonOptics.StigCorrFibi", "X", "Y");

			ionBeamStigmatorXCorrection = SalLogger.Create<IonBeamStigmatorXCorrection, IIonBeamStigmatorXCorrection>(sessionInfo, "Instrument.Alignments.IonOptics.StigCorrX_FIB");
			ionBeamStigmatorYCorrection = SalLogger.Create<IonBeamStigmatorYCorrection, IIonBeamStigmatorYCorrection>(sessionInfo, "Instrument.Alignments.IonOptics.StigCorrY_FIB");

			// This one is created without an object path, unlike its neighbours.
			magCorrIonAlignment = SalLogger.Create<MagCorrIonAlignment, IMagCorrIonAlignment>(sessionInfo);
			magnificationFilterIndex = SalLogger.Create<MagnificationFilterIndex, IMagnificationFilterIndex>(sessionInfo, "Instrument.Alignments.IonOptics.MagnificationFilterIndex");
			// Constructed directly rather than through SalLogger.Create.
			magCalIonAlignment = new MagCalIonAlignment(sessionInfo);
         ionBeamV1_Offset = SalLogger.Create<IonBeamV1_Offset, IIonBeamV1_Offset>(sessionInfo, "Instrument.Alignments.IonOptics.V1_FIB_Align");
         ionBeamV1_Total = SalLogger.Create<IonBeamV1_Total, IIonBeamV1_Total>(sessionInfo, "Instrument.Alignments.IonOptics.V1_FIB_Align_Tot");
         ionBeamV2_Offset = SalLogger.Create<IonBeamV2_Offset, IIonBeamV2_Offset>(sessionInfo, "Instrument.Alignments.IonOptics.V2_FIB_Align");
         ionBeamV2_Total = SalLogger.Create<IonBeamV2_Total, IIonBeamV2_Total>(sessionInfo, "Instrument.Alignments.IonOptics.V2_FIB_Align_Tot");

         sourceTipOffset = SalLogger.Create<IonBeamSourceTipOffset, IIonBeamSourceTipOffset>(sessionInfo, "Instrument.Alignments.IonOptics.SourceTipOffset", "X", "Y");

         beamShiftAlignReference = SalLogger.Create<IonBeamBeamShiftAlignReference, IIonBeamBeamShiftAlignReference>(sessionInfo, "Instrument.Alignments.IonOptics.BeamShiftAlignReference", "X", "Y");

         vSuppressorAlign = SalLogger.Create<VSuppressorAlign, IVSuppressorAlign>(sessionInfo, "Instrument.Alignments.IonOptics.VSuppressorAlign");
         v2SupCorr = SalLogger.Create<V2SupCorr, IV2SupCorr>(sessionInfo, "Instrument.Alignments.IonOptics.V2SupCorr");
         v2FibAlignFibi = SalLogger.Create<V2FibAlignFibi, IV2FibAlignFibi>(sessionInfo, "Instrument.Alignments.IonOptics.V2_FIB_Align_Fibi");

			ionBeamQuadSteeringX = SalLogger.Create<IonBeamQuadSteeringX, IIonBeamQuadSteeringX>(sessionInfo, "Instrument.Alignments.IonOptics.QuadSteeringX_FIB");
			ionBeamQuadSteeringY = SalLogger.Create<IonBeamQuadSteeringY, IIonBeamQuadSteeringY>(sessionInfo, "Instrument.Alignments.IonOptics.QuadSteeringY_FIB");

			// Set the default aperture position based on current optics (see HMAG-12976)
			// 1. Mimics VBS Set_SEFD.vbs line 267 & 268
			// 2. Needed for 9.3 microscopes with scaled magnetic immersion apertures
			// 3. Same code as Common.SAL.MicroscopeImplementation.xt7/Alignments/BeamAlignments.cs
			if (((IIsAvailable)ionBeamAperturePosition).IsAvailable)
			{
				// Reading ActualValue is only a probe; a failed read is what triggers choosing a
				// default aperture.
				try
				{
					// We do not need to do anything if this call succeeds
					var _ = ((IActualValue<Point>)ionBeamAperturePosition).ActualValue;
				}
				catch (Exception ex)
				{
					// We can get this exception in at least two different situations:
					// 1. The microscope doesn't support an aperture positioning device (e.g. Helios 460FB).
					//    In this case, we don't care.
					//    This will throw a "Tried to access something when it wasn't available" exception.
					// 2. The microscope does support an aperture positioning device, but the
					//    SelectedIndex has not been set, and there is no AperturePositionFromAutoApertureAlgorithm
					//    because an Auto Aperture Species hasn't been run.
					//    In this case, we do want to set a default aperture.
					//    This will throw an "Object reference not set to an instance of an object" exception.
					try
					{
						// Any failure in this recovery path is logged and swallowed so that
						// constructing this object never throws.
						IApertures apertures = ((IBeam)Microscope.GetMicroscopeInterface().Beams.IonBeam).Apertures;

						// We should NOT set the SelectedIndex == -1 because the microscope doesn't support the immersion lens aperture
						int index = apertures.SelectedIndex;
						// First check to see if the current aperture is supported, else find one that is
						if (index < 0 || !apertures.GetApertureAvailabilityByIndex(index))
						{
							// Reset to -1 so that, if no aperture reports itself available, the
							// fallback below is still detected.
							index = -1;
							// Picks the lowest-numbered available aperture; with an empty
							// collection the loop does nothing and index stays -1.
							for (int i = 0; i < apertures.Count; ++i)
							{
								if (apertures.GetApertureAvailabilityByIndex(i))
								{
									index = i;
									// Stop at the first available aperture so the lowest index
									// wins.
									break;
								}
							}
						}
						// We can finally set the SelectedIndex
						apertures.SelectedIndex = index >= 0 ? index : 0;
					}
					catch (Exception e)
					{
						// We should not throw an exception in the constructor
						SalLogger.LogException(e, $"Exception while setting selected aperture index:");
					}
				}
			}
		}

		public IIonBeamApertureOffsetPosition IonBeamApertureOffsetPosition { get { return ionBeamApertureOffsetPosition; } }
		public IMagnificationFilterIndex MagnificationFilterIndex { get { return magnificationFilterIndex; } }

		public IIonBeamBeamShiftXCorrection IonBeamBeamShiftXCorrection { get { return ionBeamBeamShiftXCorrection; } }
		public IIonBeamBeamShiftYCorrection IonBeamBeamShiftYCorrection { get { return ionBeamBeamShiftYCorrection; } }
		public IIonBeamStigmatorCorrectionFibi StigmatorCorrectionFibi { get { return ionBeamStigmatorCorrectionFibi; } }
		public IIonBeamStigmatorXCorrection IonBeamStigmatorXCorrection { get { return ionBeamStigmatorXCorrection; } }
		public IIonBeamStigmatorYCorrection IonBeamStigmatorYCorrection { get { return ionBeamStigmatorYCorrection; } }
		public IMagCorrIonAlignment MagCorrAlignment { get { return magCorrIonAlignment; } }

		/// <summary>
		/// These two return the fields under matching names, so each field is reachable through two
		/// properties.
		/// </summary>
		public IIonBeamStigmatorXCorrection StigmatorXCorrection { get { return ionBeamStigmatorXCorrection; } }
		public IIonBeamStigmatorYCorrection StigmatorYCorrection { get { return ionBeamStigmatorYCorrection; } }
		public IIonBeamAperturePosition IonBeamAperturePosition { get { return ionBeamAperturePosition; } }

		public IIonBeamQuadSteeringX IonBeamQuadSteeringX { get { return ionBeamQuadSteeringX; } }
		public IIonBeamQuadSteeringY IonBeamQuadSteeringY { get { return ionBeamQuadSteeringY; } }
      public IIonBeamV1_Offset IonBeamV1_Offset { get { return ionBeamV1_Offset; } }
      public IIonBeamV1_Total IonBeamV1_Total { get { return ionBeamV1_Total; } }
      public IIonBeamV2_Offset IonBeamV2_Offset { get { return ionBeamV2_Offset; } }
      public IIonBeamV2_Total IonBeamV2_Total { get { return ionBeamV2_Total; } }

      public IIonBeamSourceTipOffset SourceTipOffset { get { return sourceTipOffset; } }

      public IIonBeamBeamShiftAlignReference BeamShiftAlignReference { get { return beamShiftAlignReference; } }

      public IVSuppressorAlign VSuppressorAlign { get { return vSuppressorAlign; } }
      public IV2SupCorr V2SupCorr { get { return v2SupCorr; } }
      public IV2FibAlignFibi V2FibAlignFibi { get { return v2FibAlignFibi; } }
		public IMagCalIonAlignment MagCalAlignment { get { return magCalIonAlignment; } }
	}
}
