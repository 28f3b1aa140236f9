using System;
using System.Collections.Generic;

using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using ArgumentNullException = System.ArgumentNullException;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of <see cref="IQuickFlip"/>.
    /// </summary>
    internal class QuickFlip : ObjectModelObject, IQuickFlip
    {
        #region Constructor
        /// <summary>
        /// Create a new instance of the <see cref="QuickFlip"/> class.
        /// </summary>
        /// <param name="sessionInfo">Information about current session.</param>
        /// <param name="objectName">Name of the object in object model this object represents.</param>
        public QuickFlip(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Holders are built through SalLogger.Create with their object-model paths.
            this.LeftHolder = SalLogger.Create<QuickFlipHolder, IQuickFlipHolder>(sessionInfo, "Instrument.Options.AutomaticQuickFlip.LeftHolder");
            this.RightHolder = SalLogger.Create<QuickFlipHolder, IQuickFlipHolder>(sessionInfo, "Instrument.Options.AutomaticQuickFlip.RightHolder");
            // Bound to the right-holder path but built as an UnavailableQuickFlipHolder, so it
            // always reports unavailable.
            this.SingleGridHolder = SalLogger.Create<UnavailableQuickFlipHolder, IQuickFlipHolder>(sessionInfo, "Instrument.Options.AutomaticQuickFlip.RightHolder");
            this.QuickFlipHolderControl = SalLogger.Create<QuickFlipHolderControl, IQuickFlipHolderControl>(sessionInfo, "Instrument.Options.AutomaticQuickFlip");
        }

        #endregion
        #region IQuickFlip
        /// <summary>
        /// Matches the id exactly and case-sensitively; any other id, null included, returns null.
        /// </summary>
        public IQuickFlipHolder GetQuickFlipHolder(string holderId)
        {
            switch (holderId)
            {
                case "LeftHolder":
                    return LeftHolder;
                case "RightHolder":
                    return RightHolder;
                case "SingleGridHolder":
                    return SingleGridHolder;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets both Quick Flip holders in this QQW system.
        /// </summary>
        /// <value>
        /// One holder on the Compustage or two holders in the QQW system.
        /// </value>
        public System.Collections.Generic.IEnumerable<IQuickFlipHolder> GetQuickFlipHolders()
        {
            // Always yields all three holders, the unavailable single-grid holder included, so
            // callers must check IsAvailable.
            yield return LeftHolder;
            yield return RightHolder;
            yield return SingleGridHolder;
        }

        /// <summary>
        /// Gets the Quick flip holder, which represents the left location in the system for operations, where
        /// the choice of the left or right one doesn't matter.
        /// </summary>
        /// <value>
        /// The left holder. Is always not null.
        /// </value>
        public IQuickFlipHolder LeftHolder { get; private set; }

        /// <summary>
        /// Gets the Quick flip holder, which represents the right location in the system for operations, where
        /// the choice of the left or right one doesn't matter.
        /// </summary>
        /// <value>
        /// The right holder. Is always not null.
        /// </value>
        public IQuickFlipHolder RightHolder { get; private set; }

        /// <summary>
        /// Gets the Quick flip holder, which is located at left on Compustage based Tecnai systems and
        /// doesn't exist on other systems.
        /// </summary>
        /// <value>
        /// The single grid holder (CS).
        /// </value>
        public IQuickFlipHolder SingleGridHolder { get; private set; }

        /// <summary>
        /// Gets the interface for controlling the motorized movement of quick flip holders.
        /// </summary>
        public IQuickFlipHolderControl QuickFlipHolderControl { get; }

        /// <summary>
        /// Converts XYZ position into XYR position.
        /// </summary>
        /// <param name="horizontalPosition">Horizontal position i.e. X, Y, Z axis are used. Must not be null.</param>
        /// <param name="beam">Beam type. Default value is beam type <strong>Imaging</strong></param>
        /// <param name="positioningCoordinate"> coordinate system. Default value is <strong>GridHorizontal</strong></param>
        /// <returns>
        /// Position with calculated values for X, Y and R. Other axes have their values duplicated
        /// from horizontalPosition.
        /// X, Y position is calculated in case, when position X, Y is treated as position on grid.
        /// <para>horizontalPosition position converted into <see cref="PositioningCoordinateSystem.VacuumTilted"/> coordinate system.</para>
        /// <para><see cref="IAutomaticQuickFlip.ConvertGridPositionToVertical"/> from xt16 is invoked in order to convert from actual positioning coordinate into <see cref="PositioningCoordinateSystem.GridVertical"/></para>
        /// <para>converts the position from <see cref="PositioningCoordinateSystem.GridVertical"/> to positioningCoordinate coordinate system.</para>
        /// </returns>
        public Position ConvertGridPositionToVertical(Position horizontalPosition, BeamType beam = BeamType.Imaging, PositioningCoordinateSystem positioningCoordinate = PositioningCoordinateSystem.GridHorizontal)
        {
            // The order is: convert into VacuumTilted, convert on the instrument, then convert
            // back to the caller's system; the instrument conversion works on VacuumTilted
            // positions.
            Position motorizePosition = Microscope.GetMicroscopeInterface().Positioning.ConvertCoordinate(beam, positioningCoordinate, PositioningCoordinateSystem.VacuumTilted, horizontalPosition);
            XT.Instrument.gen.IAutomaticQuickFlip automaticQuickFlip = this.GetOMObject<XT.Instrument.gen.IAutomaticQuickFlip>();
            XT.Instrument.gen.Position serverPosition = PositionHelper.GetServerPosition(motorizePosition);
            XT.Instrument.gen.Position dutPosition = automaticQuickFlip.ConvertGridPositionToVertical(serverPosition);
            // The result is rebuilt from the instrument position using all six axes X, Y, Z, R, T
            // and B.
            return Microscope.GetMicroscopeInterface().Positioning.ConvertCoordinate(beam, PositioningCoordinateSystem.VacuumTilted, positioningCoordinate, PositionHelper.GetPosition(dutPosition, StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z | StageAxisMask.R | StageAxisMask.T | StageAxisMask.B));
        }

        /// <summary>
        /// Convert XYR position into XYZ position
        /// </summary>
        /// <param name="verticalPosition">Vertical position i.e. X, Y, R axes are used. Must not be null.</param>
        /// <param name="beam">Beam type. Default value is beam type Imaging</param>
        /// <param name="positioningCoordinate"> coordinate system. Default value is GridHorizontal</param>
        /// <returns>
        /// Position with calculated values for X, Y and Z. Other axes have their values duplicated
        /// from verticalPosition.
        /// </returns>
        /// <remarks>
        /// X, Y position is calculated in case, when position X, Y is treated as position on grid.
        /// <para>verticalPosition position converted into <see cref="PositioningCoordinateSystem.VacuumTilted"/> coordinate system.</para>
        /// <para><see cref="IAutomaticQuickFlip.ConvertGridPositionToHorizontal"/> from xt16 is invoked in order to convert the grid position into its horizontal form.</para>
        /// <para>converts the result from <see cref="PositioningCoordinateSystem.VacuumTilted"/> to positioningCoordinate coordinate system.</para>
        /// </remarks>
        public Position ConvertGridPositionToHorizontal(Position verticalPosition, BeamType beam = BeamType.Imaging, PositioningCoordinateSystem positioningCoordinate = PositioningCoordinateSystem.GridHorizontal)
        {
            // Same three-step round trip as ConvertGridPositionToVertical, with the instrument
            // doing the horizontal conversion.
            Position motorizePosition = Microscope.GetMicroscopeInterface().Positioning.ConvertCoordinate(beam, positioningCoordinate, PositioningCoordinateSystem.VacuumTilted, verticalPosition);
            var automaticQuickFlip = this.GetOMObject<XT.Instrument.gen.IAutomaticQuickFlip>();
            XT.Instrument.gen.Position serverPosition = PositionHelper.GetServerPosition(motorizePosition);
            XT.Instrument.gen.Position dutPosition = automaticQuickFlip.ConvertGridPositionToHorizontal(serverPosition);
            return Microscope.GetMicroscopeInterface().Positioning.ConvertCoordinate(beam, PositioningCoordinateSystem.VacuumTilted, positioningCoordinate, PositionHelper.GetPosition(dutPosition, StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z | StageAxisMask.R | StageAxisMask.T | StageAxisMask.B));
        }
        #endregion
    }
}
