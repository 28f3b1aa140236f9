using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using xT = xTInstrument;

namespace Rendario.Applications.SAL.Positioning
{
	/// <summary>
	/// Base for positioning of one beam through the instrument server's beam positioning object;
	/// deriving classes pass their own object name.
	/// </summary>
	abstract internal class BeamPositioningBase : ObjectModelObject, IPosition
	{
		#region Object Model Access

		// Object model names are different for each class deriving from this one !
		protected const string PositioningObjectModelName = "Instrument.Positioning";
		/// <summary>
		/// Name of the child object containing the writeable stage axes in the automatic object model.
		/// </summary>
		private const string StageAxesWriteableObjectModelName = "Options.StageAxesWriteable";

		#endregion

		/// <summary>
		/// Reference to the SAL object controlling the cap probe.
		/// </summary>
		private ICapProbePositioning capProbePositioning;

		/// <summary>
		/// Read on every move and position read, so its current value decides which axes are sent
		/// and returned.
		/// </summary>
		private IWritableAxes writableAxes;

		public BeamPositioningBase(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
			// The cap probe is built with this object as its IPosition, so its tilt checks read
			// positions through GetPosition below.
			this.capProbePositioning = SalLogger.Create<CapProbePositioning, ICapProbePositioning>(sessionInfo, PositioningObjectModelName, this);

			// Gives "Instrument.Positioning.Options.StageAxesWriteable".
			string completeObjectModelName = string.Format("{0}.{1}", PositioningObjectModelName, StageAxesWriteableObjectModelName);
			this.writableAxes = new StageAxesParameter(sessionInfo, completeObjectModelName);
		}

		#region IPosition Members

		/// <summary>
		/// Returns the axes the server reports as still remaining after the move; the cap probe
		/// moves-enabled setting is put back afterwards on every path that changed it.
		/// </summary>
		public StageAxisMask MoveToPosition(Position position, PositioningCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode, PositioningRangeAdjustmentMode rangeAdjustmentMode, bool capProbePosMoveWithCapprobe = false)
		{
			// Holds the prior cap probe moves-enabled value so it can be restored after the move;
			// stays false when that setting was never read.
			bool movesCurrentlyEnabled = false;

			// setting intrument to a non capprobe supported axis is sure to crash it
			// remove angular component from position to avoid sending this it (device movement may be OK with this)
			if ((writableAxes.ActualValue & StageAxisMask.Rotation) != StageAxisMask.Rotation)
			{
				// This changes the caller's Position object as well, since the tilt is cleared
				// before conversion.
				position.AT = null;
			}

			// Conversion happens after the tilt is cleared, so the server position never carries
			// tilt when rotation is not writable.
			xT.Position serverPosition = PositionHelper.GetServerPosition(position);
			serverPosition.enSystem = CoordinateSystemHelper.GetServerCoordinateSystem(coordinateSystem);

			// Set the default move flags, "Absolute" + "Joystick speed" are mandatory
			int flags = (int)(xT.enMoveFlags.enPosMoveAbsolute | xT.enMoveFlags.enPosMoveFindSpeed);

			//Activate or deactivate linked mode
			if (positioningMoveMode == PositioningMoveMode.Raw)
			{
				// Raw mode adds the averaging flag on top of the mandatory absolute and find-speed
				// flags.
				flags |= (int)xT.enMoveFlags.enPosMoveAverage;
			}

			// Range adjustment mode
			if (rangeAdjustmentMode == PositioningRangeAdjustmentMode.ChangeWorkingDistance)
			{
				// Lets the server adjust the working distance when the target is out of range.
				flags |= (int)xT.enMoveFlags.enPosMoveRangeAdjust;
			}

			//update the flag of actually moved axis
			xT.Position actuallyMovedAxis = default(xT.Position);

			//update the flag of reached axis
			float positionReached = 0;
			// Filled by the server with the bit pattern of axes not yet reached; converted into
			// the returned mask.
			int remaining = 0;

			// With no cap probe, the flags and moves-enabled setting are left untouched.
			if (capProbePositioning.IsAvailable)
			{
				if (capProbePosMoveWithCapprobe)
				{
					// enPosMoveWithCapprobe may not be supported by hardware - classic instrument allow setting it and then returns an error
					xT.enMoveFlags capProbeFlag;
					// The flag is looked up by name at run time, so this works whether or not the
					// server's enum defines it.
					if (Enum.TryParse<xT.enMoveFlags>("enPosMoveWithCapprobe", true, out capProbeFlag))
					{
						// The server moves the cap probe along with the stage; moves-enabled is
						// left as it is.
						flags |= (int)capProbeFlag;
					}
					else
					{
						// Without the flag, cap probe moves are switched off for the stage move
						// and the probe is sent to train afterwards.
						if (capProbePositioning.MovesEnabled.IsAvailable)
						{
							movesCurrentlyEnabled = capProbePositioning.MovesEnabled.ActualValue;
							capProbePositioning.MovesEnabled.ActualValue = false;
						}
					}
				}
				else
				{
					// A plain stage move switches cap probe moves off for its duration.
					if (capProbePositioning.MovesEnabled.IsAvailable)
					{
						movesCurrentlyEnabled = capProbePositioning.MovesEnabled.ActualValue;
						capProbePositioning.MovesEnabled.ActualValue = false;
					}
				}
			}

			// Move
			try
			{
			((xT.IDBBeamPositioning)OMObject).Move(ref serverPosition, flags, ref actuallyMovedAxis, ref positionReached, ref remaining);
			}
			finally
			{

			// Must mirror the branches above so the value saved there is written back only when it
			// was saved.
			if (capProbePositioning.IsAvailable && capProbePositioning.MovesEnabled.IsAvailable)
			{
				if (capProbePosMoveWithCapprobe)
				{
					// enPosMoveWithCapprobe may not be supported by hardware - classic instrument allow setting it and then returns an error
					xT.enMoveFlags capProbeFlag;
					// Only when the flag was missing were moves disabled before, so only then is
					// the probe moved and the setting restored.
					if (!Enum.TryParse<xT.enMoveFlags>("enPosMoveWithCapprobe", true, out capProbeFlag))
					{
						// Runs before restoring moves-enabled; it throws if the tilt is out of
						// range, which leaves moves-enabled off.
						capProbePositioning.MoveToTrain();
						capProbePositioning.MovesEnabled.ActualValue = movesCurrentlyEnabled;
					}
				}
				else
				{
					capProbePositioning.MovesEnabled.ActualValue = movesCurrentlyEnabled;
				}
			}
			}

            // For example, a remaining value of 0 gives a mask with no axes left to reach.
            return StageAxisHelper.GetAxisMask(remaining);
		}

		public Position GetPosition(PositioningCoordinateSystem coordinateSystem)
		{
			xT.enCoordinateSystemType ecoordinateSystem = CoordinateSystemHelper.GetServerCoordinateSystem(coordinateSystem);

			// Filled by the server for the actual position in the requested system.
			xT.Position xtPosition = default(xT.Position);
			((xT.IDBBeamPositioning)OMObject).GetPosition(xT.enPositionType.enPosActual, ecoordinateSystem, ref xtPosition);

			// The writable-axes mask is passed so the returned Position reflects which axes can be
			// written.
			return PositionHelper.GetPosition(xtPosition, writableAxes.ActualValue);
		}

		/// <summary>
		/// Returns false for systems with no server mapping, for server errors, and when the server
		/// answers in another system.
		/// </summary>
		public bool IsCoordinateSystemSupported(PositioningCoordinateSystem cs)
		{
            xT.enCoordinateSystemType coordinateSystem;
            xTInstrument.Position actualPosition = default(xTInstrument.Position);
			try
			{
				// Try getting the position, the server will throw an exception if it's not supported
                coordinateSystem = CoordinateSystemHelper.GetServerCoordinateSystem(cs);
				((xT.IDBBeamPositioning)OMObject).GetPosition(xT.enPositionType.enPosActual, coordinateSystem, ref actualPosition);
				// Check it's not modified into "not supported" silently !
				return actualPosition.enSystem == coordinateSystem;
			}
			catch
			{
				// Every exception, including the helper's mapping exception, counts as
				// unsupported.
				return false;
			}
		}

		#endregion
	}
}
