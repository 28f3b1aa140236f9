/*
 * Electron-beam variant of BeamPositioning that forwards position reads, moves, coordinate
 * conversion, compucentric rotation, in-image moves, beam shift reset and Z/working-distance
 * linking to one OMObjectElectronBeamPositioning. The constructor also builds the writable-axes
 * parameter that ConvertCoordinate uses to shape its result. Positions go to the server and come
 * back through PositionHelper.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
namespace Rendario.Applications.SAL.Positioning
{
	/// <summary>
	/// Positioning active in the current electron beam instrument mode.
	/// </summary>
	internal class ElectronBeamPositioning : BeamPositioning
	{
		/// <summary>
		/// object model for electron beam positioning
		/// </summary>
		private readonly OMObjectElectronBeamPositioning objectElectronBeamPositioning;

		/// <summary>
		/// Initializes a new instance of the <see cref="ElectronBeamPositioning"/> class.
		/// </summary>
		/// <param name="sessionInfo">The session information.</param>
		/// <param name="positioningSettings">The positioning settings.</param>
		public ElectronBeamPositioning(ISessionInformation sessionInfo, PositioningSettings positioningSettings, OMObjectDBPositioning objectModelPositioning, string objectModelObjectName)
			: base(positioningSettings, objectModelPositioning)
		{
			objectElectronBeamPositioning = new OMObjectElectronBeamPositioning(sessionInfo, objectModelObjectName);
            // writableAxes and writableAxesModelName are inherited; ConvertCoordinate reads this
            // parameter, so it has to be set here in the constructor.
            this.writableAxes = new StageAxesParameter(sessionInfo, writableAxesModelName);
		}

		/// <summary>
		/// Unlike ConvertCoordinate, the result comes straight from the object model object without
		/// using writableAxes here.
		/// </summary>
		public override  Position GetPosition(PositioningCoordinateSystem cs)
		{
			Position objectElectronBeamPosition = objectElectronBeamPositioning.GetPosition(cs);

			return objectElectronBeamPosition;
		}

		#region IPositioning Members

		public override bool IsCoordinateSystemSupported(PositioningCoordinateSystem cs)
		{
			return objectElectronBeamPositioning.IsCoordinateSystemSupported(cs);
		}

		#endregion

		#region IBeamPositioning Members

		public override void LinkZPosToFreeWorkingDistance()
		{
			this.objectElectronBeamPositioning.LinkZPosToFreeWorkingDistance();
		}

		public override void UnlinkZPosToFreeWorkingDistance()
		{
			this.objectElectronBeamPositioning.UnlinkZPosToFreeWorkingDistance();
		}

		public override Position ConvertCoordinate(PositioningCoordinateSystem fromCoordinate, PositioningCoordinateSystem toCoordinate, Position positionToConvert)
		{
			// The input is turned into a server position tagged with fromCoordinate, and the
			// server converts it to toCoordinate. PositionHelper then rebuilds a Position with the
			// current writable-axes mask.
			xTInstrument.Position xTPositionConverted = this.objectElectronBeamPositioning.ConvertCoordinate(toCoordinate, PositionHelper.GetServerPosition(positionToConvert, fromCoordinate));

            return PositionHelper.GetPosition(xTPositionConverted, this.writableAxes.ActualValue);
		}

		public override void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
		{
			// The Angle is passed to the server as a plain double.
			objectElectronBeamPositioning.RotateCompucentric((double)rotationAngle, positioningMoveMode);
		}

		#endregion

		#region MoveCore impl

		protected override StageAxisMask DoMoveToPosition(Position position, PositioningCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode, PositioningRangeAdjustmentMode rangeAdjustmentMode, bool capProbePosMoveWithCapprobe = false)
		{
			// Hook implementation for the base class; all five arguments, including the cap probe
			// flag, are forwarded unchanged.
			return objectElectronBeamPositioning.MoveToPosition(position, coordinateSystem, positioningMoveMode, rangeAdjustmentMode, capProbePosMoveWithCapprobe);
		}

		#endregion
		
		#region IElectronBeamPositioning Members
		
		public override void MoveWithinImage(System.Windows.Point position)
		{
			// Only X and Y are copied into the server's image position; no scaling or conversion
			// is applied here.
			xTInstrument.ImagePos ipos = new xTInstrument.ImagePos();
			ipos.x = position.X;
			ipos.y = position.Y;
			this.objectElectronBeamPositioning.MoveWithinImage(ipos);
		}
		
		#endregion

		public override void ResetBeamShift(bool compensate)
		{
			this.objectElectronBeamPositioning.ResetBeamShift(compensate);
		}
	}
}
