using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
namespace Rendario.Applications.SAL.Positioning
{
	/// <summary>
	/// Positioning active in the current infrared beam instrument mode
	/// </summary>
	internal class InfraredBeamPositioning : BeamPositioning
	{
		/// <summary>
		/// object model for infrared beam positioning
		/// </summary>
		private readonly OMObjectInfraredBeamPositioning objectInfraredBeamPositioning;

		/// <summary>
		/// Initializes a new instance of the <see cref="InfraredBeamPositioning"/> class.
		/// </summary>
		/// <param name="sessionInfo">The session information.</param>
		/// <param name="positioningSettings">The positioning settings.</param>
		public InfraredBeamPositioning(ISessionInformation sessionInfo, PositioningSettings positioningSettings, OMObjectDBPositioning objectModelPositioning, string objectModelObjectName)
			: base(positioningSettings, objectModelPositioning)
		{
			// Every IR operation goes through this object model object.
			objectInfraredBeamPositioning = new OMObjectInfraredBeamPositioning(sessionInfo, objectModelObjectName);
            // As in the electron beam class, writableAxes is set here, after the base constructor
            // has run.
            this.writableAxes = new StageAxesParameter(sessionInfo, writableAxesModelName);
		}

		public override Position GetPosition(PositioningCoordinateSystem cs)
		{
			Position objectInfraredBeamPosition = objectInfraredBeamPositioning.GetPosition(cs);

			return objectInfraredBeamPosition;
		}

		#region IPositioning Members

		public override bool IsCoordinateSystemSupported(PositioningCoordinateSystem cs)
		{
			return objectInfraredBeamPositioning.IsCoordinateSystemSupported(cs);
		}

		#endregion

		#region IBeamPositioning Members

		/// <summary>
		/// Simple delegation to the server
		/// </summary>
		public override void LinkZPosToFreeWorkingDistance()
		{
			this.objectInfraredBeamPositioning.LinkZPosToFreeWorkingDistance();
		}

		/// <summary>
		/// Simple delegation to the server
		/// </summary>
		public override void UnlinkZPosToFreeWorkingDistance()
		{
			this.objectInfraredBeamPositioning.UnlinkZPosToFreeWorkingDistance();
		}

		/// <summary>
		/// Resets the beam shift to zero.
		/// </summary>
		/// <param name="compensate">Indicates whether the instrument applies compensating adjustments to the stage when performing this action.</param>
		public override void ResetBeamShift(bool compensate)
		{
			this.objectInfraredBeamPositioning.ResetBeamShift(compensate);
		}


		#endregion

		public override Position ConvertCoordinate(PositioningCoordinateSystem fromCoordinate, PositioningCoordinateSystem toCoordinate,
            Position positionToConvert)
		{
			// The source system travels inside the server position; the target is passed
			// separately.
			xTInstrument.Position ibPositionConverted = this.objectInfraredBeamPositioning.ConvertCoordinate(toCoordinate, PositionHelper.GetServerPosition(positionToConvert, fromCoordinate));

            // The writable-axes mask decides which axes the returned Position reflects.
            return PositionHelper.GetPosition(ibPositionConverted, this.writableAxes.ActualValue);
		}

		public override void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
		{
			// The angle is passed as a plain double; its unit comes from Angle's explicit
			// conversion.
			objectInfraredBeamPositioning.RotateCompucentric((double)rotationAngle, positioningMoveMode);
		}

		#region MoveCore impl

		protected override StageAxisMask DoMoveToPosition(Position position, PositioningCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode, PositioningRangeAdjustmentMode rangeAdjustmentMode, bool capProbePosMoveWithCapprobe = false)
		{
			return objectInfraredBeamPositioning.MoveToPosition(position, coordinateSystem, positioningMoveMode, rangeAdjustmentMode, capProbePosMoveWithCapprobe);
		}

		#endregion

		#region IIbPositioning Members - only available in IR mode

		/// <summary>
		/// Only X and Y are copied into the server image position.
		/// </summary>
		public override void MoveWithinImage(System.Windows.Point position)
		{
			xTInstrument.ImagePos ipos = new xTInstrument.ImagePos();
			ipos.x = position.X;
			ipos.y = position.Y;
			this.objectInfraredBeamPositioning.MoveWithinImage(ipos);
		}

		#endregion
    }
}
