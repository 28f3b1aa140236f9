/*
 * Static two-way translations between SAL navigation types and the XT object-model types used by
 * NavigationBase. Enum mappings are explicit switch statements; a value with no case throws
 * NotSupportedException, or ArgumentException for beam types. Positions travel as a pair:
 * PositionToCoordinates fills absent axes with 0 and PositionToCoordinateMask records which axes
 * were present, while CoordinatesToPosition uses a mask to turn unmarked axes back into null.
 * Across all of them AT pairs with rx/RX, BT with ry/RY and R with rz/R.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.NavigationDevices
{
    static class NavigationTypeConversionsHelper
    {
        /// <summary>
        /// SEM maps to EBeam, RAD to SpecimenCenter, RB to SpecimenCenterRotationAxis and MILL to
        /// Milling; any other XT view falls through to the throw.
        /// </summary>
        public static StageNavigationViewType XTViewTypeToSALViewType(XT.Instrument.gen.NavigationViewType viewType)
        {
            switch (viewType)
            {
                case XT.Instrument.gen.NavigationViewType.FIB:
                    return StageNavigationViewType.FIB;
                case XT.Instrument.gen.NavigationViewType.SEM:
                    return StageNavigationViewType.EBeam;
                case XT.Instrument.gen.NavigationViewType.RAD:
                    return StageNavigationViewType.SpecimenCenter;
                case XT.Instrument.gen.NavigationViewType.RB:
                    return StageNavigationViewType.SpecimenCenterRotationAxis;
                case XT.Instrument.gen.NavigationViewType.MILL:
                    return StageNavigationViewType.Milling;
            }
            throw new NotSupportedException($"Unable to convert the specified XT view type {viewType} into a SAL view type.");
        }

        /// <summary>
        /// Exact inverse of XTViewTypeToSALViewType for the same five values, so those round-trip
        /// unchanged.
        /// </summary>
        public static XT.Instrument.gen.NavigationViewType SALViewTypeToXTViewType(StageNavigationViewType viewType)
        {
            switch (viewType)
            {
                case StageNavigationViewType.EBeam:
                    return XT.Instrument.gen.NavigationViewType.SEM;
                case StageNavigationViewType.FIB:
                    return XT.Instrument.gen.NavigationViewType.FIB;
                case StageNavigationViewType.Milling:
                    return XT.Instrument.gen.NavigationViewType.MILL;
                case StageNavigationViewType.SpecimenCenterRotationAxis:
                    return XT.Instrument.gen.NavigationViewType.RB;
                case StageNavigationViewType.SpecimenCenter:
                    return XT.Instrument.gen.NavigationViewType.RAD;
            }
            throw new NotSupportedException($"Unable to convert the specified SAL view type {viewType}  into a XT view type.");
        }

        /// <summary>
        /// IBeam maps to FIB; no beam type yields Milling, and an unlisted beam type throws
        /// ArgumentException rather than NotSupportedException.
        /// </summary>
        public static StageNavigationViewType BeamTypeToStageNavigationViewType(Rendario.Common.Metadata.BeamType beamType)
        {
            switch (beamType)
            {
                case Common.Metadata.BeamType.EBeam:
                    return StageNavigationViewType.EBeam;
                case Common.Metadata.BeamType.IBeam:
                    return StageNavigationViewType.FIB;
                case Common.Metadata.BeamType.RotationAxis:
                    return StageNavigationViewType.SpecimenCenterRotationAxis;
                case Common.Metadata.BeamType.SpecimenCenter:
                    return StageNavigationViewType.SpecimenCenter;
            }
            throw new ArgumentException($"Unable to convert the specified beam view type {beamType} into SAL view type.");
        }

        /// <summary>
        /// Same-named members on both sides; unlisted values throw NotSupportedException, which
        /// IsCoordinateSystemAvailable relies on for the reverse mapping.
        /// </summary>
        public static PositioningCoordinateSystem XTCoordinateSystemSALCoordinateSystem(XT.Instrument.gen.CoordinateSystemType system)
        {
            switch (system)
            {
                case XT.Instrument.gen.CoordinateSystemType.Image:
                    return PositioningCoordinateSystem.Image;
                case XT.Instrument.gen.CoordinateSystemType.RAlign:
                    return PositioningCoordinateSystem.RAlign;
                case XT.Instrument.gen.CoordinateSystemType.Raw:
                    return PositioningCoordinateSystem.Raw;
                case XT.Instrument.gen.CoordinateSystemType.Specimen:
                    return PositioningCoordinateSystem.Specimen;
                case XT.Instrument.gen.CoordinateSystemType.Stage:
                    return PositioningCoordinateSystem.Stage;
            }
            throw new NotSupportedException($"Unable to convert the specified XT coordinate system {system} into a SAL coordinate system.");
        }

        /// <summary>
        /// Inverse of XTCoordinateSystemSALCoordinateSystem over the same five systems.
        /// </summary>
        public static XT.Instrument.gen.CoordinateSystemType SALCoordinateSystemToXTCoordinateSystem(PositioningCoordinateSystem system)
        {
            switch (system)
            {
                case PositioningCoordinateSystem.Image:
                    return XT.Instrument.gen.CoordinateSystemType.Image;
                case PositioningCoordinateSystem.Specimen:
                    return XT.Instrument.gen.CoordinateSystemType.Specimen;
                case PositioningCoordinateSystem.RAlign:
                    return XT.Instrument.gen.CoordinateSystemType.RAlign;
                case PositioningCoordinateSystem.Stage:
                    return XT.Instrument.gen.CoordinateSystemType.Stage;
                case PositioningCoordinateSystem.Raw:
                    return XT.Instrument.gen.CoordinateSystemType.Raw;
            }
            throw new NotSupportedException($"Unable to convert the specified SAL coordinate system {system} into a XT coordinate system.");
        }

        /// <summary>
        /// Absent axes become 0, so a real 0 and a missing axis look the same here, and callers
        /// pair this with PositionToCoordinateMask. For example, a position with only X and R gives
        /// x and rz from those values and 0 for y, z, rx and ry.
        /// </summary>
        public static XT.Instrument.gen.Coordinates PositionToCoordinates(Position position)
        {
            var coordinates = new XT.Instrument.gen.Coordinates
            {
                x = position.HasX ? (double)position.X : 0,
                y = position.HasY ? (double)position.Y : 0,
                z = position.HasZ ? (double)position.Z : 0,
                rx = position.HasAT ? (double)position.AT : 0,
                ry = position.HasBT ? (double)position.BT : 0,
                rz = position.HasR ? (double)position.R : 0
            };
            return coordinates;
        }

        /// <summary>
        /// Converts a SAL axes mask to a XT coordinate mask.
        /// </summary>
        /// <param name="mask">The mask.</param>
        /// <returns>XT.Instrument.CoordinateMask.</returns>
        public static XT.Instrument.gen.CoordinateMask SALAxesMaskToXTCoordinateMask(StageAxisMask mask)
        {
            // Starts from None and adds one XT flag per SAL flag checked: AlphaTilt to RX,
            // BetaTilt to RY, Rotation to R. SAL flags without a branch are dropped. For example,
            // X|Rotation becomes X|R.
            XT.Instrument.gen.CoordinateMask convertedMask = XT.Instrument.gen.CoordinateMask.None;
            if (mask.HasFlag(StageAxisMask.X))
            {
                convertedMask |= XT.Instrument.gen.CoordinateMask.X;
            }

            if (mask.HasFlag(StageAxisMask.Y))
            {
                convertedMask |= XT.Instrument.gen.CoordinateMask.Y;
            }

            if (mask.HasFlag(StageAxisMask.Z))
            {
                convertedMask |= XT.Instrument.gen.CoordinateMask.Z;
            }

            if (mask.HasFlag(StageAxisMask.AlphaTilt))
            {
                convertedMask |= XT.Instrument.gen.CoordinateMask.RX;
            }

            if (mask.HasFlag(StageAxisMask.BetaTilt))
            {
                convertedMask |= XT.Instrument.gen.CoordinateMask.RY;
            }

            if (mask.HasFlag(StageAxisMask.Rotation))
            {
                convertedMask |= XT.Instrument.gen.CoordinateMask.R;
            }

            return convertedMask;
        }

        /// <summary>
        /// Converts a XT coordinate mask to a SAL axes mask.
        /// </summary>
        /// <param name="mask">The mask.</param>
        /// <returns>StageAxisMask.</returns>
        public static StageAxisMask XTCoordinateMaskToSALAxesMask(XT.Instrument.gen.CoordinateMask mask)
        {
            // Inverse of SALAxesMaskToXTCoordinateMask with the same flag pairs; for example, RX|R
            // becomes AlphaTilt|Rotation, and XT flags without a branch are dropped.
            StageAxisMask convertedMask = StageAxisMask.None;
            if (mask.HasFlag(XT.Instrument.gen.CoordinateMask.X))
            {
                convertedMask |= StageAxisMask.X;
            }

            if (mask.HasFlag(XT.Instrument.gen.CoordinateMask.Y))
            {
                convertedMask |= StageAxisMask.Y;
            }

            if (mask.HasFlag(XT.Instrument.gen.CoordinateMask.Z))
            {
                convertedMask |= StageAxisMask.Z;
            }

            if (mask.HasFlag(XT.Instrument.gen.CoordinateMask.RX))
            {
                convertedMask |= StageAxisMask.AlphaTilt;
            }

            if (mask.HasFlag(XT.Instrument.gen.CoordinateMask.RY))
            {
                convertedMask |= StageAxisMask.BetaTilt;
            }

            if (mask.HasFlag(XT.Instrument.gen.CoordinateMask.R))
            {
                convertedMask |= StageAxisMask.Rotation;
            }

            return convertedMask;
        }

        /// <summary>
        /// Sets one flag per axis whose Has* property is true, using the same axis pairing as
        /// PositionToCoordinates, so the two together describe a partial position.
        /// </summary>
        public static XT.Instrument.gen.CoordinateMask PositionToCoordinateMask(Position position)
        {
            XT.Instrument.gen.CoordinateMask mask = XT.Instrument.gen.CoordinateMask.None;
            if(position.HasX)
            {
                mask |= XT.Instrument.gen.CoordinateMask.X;
            }
            if (position.HasY)
            {
                mask |= XT.Instrument.gen.CoordinateMask.Y;
            }
            if (position.HasZ)
            {
                mask |= XT.Instrument.gen.CoordinateMask.Z;
            }
            if (position.HasR)
            {
                mask |= XT.Instrument.gen.CoordinateMask.R;
            }
            if (position.HasAT)
            {
                mask |= XT.Instrument.gen.CoordinateMask.RX;
            }
            if (position.HasBT)
            {
                mask |= XT.Instrument.gen.CoordinateMask.RY;
            }
            return mask;
        }

        /// <summary>
        /// Each axis gets a value only when its mask bit is set and is null otherwise. Lengths are
        /// wrapped in Length and angles in Angle, with R taken from rz. For example, coordinates
        /// with x 2 and y 3 under mask X give X 2 and Y null.
        /// </summary>
        public static Position CoordinatesToPosition(XT.Instrument.gen.Coordinates coordinates, XT.Instrument.gen.CoordinateMask mask)
        {
            Position samplePosition = new Position
            {
                X = mask.HasFlag(XT.Instrument.gen.CoordinateMask.X) ? new Length(coordinates.x) : null,
                Y = mask.HasFlag(XT.Instrument.gen.CoordinateMask.Y) ? new Length(coordinates.y) : null,
                Z = mask.HasFlag(XT.Instrument.gen.CoordinateMask.Z) ? new Length(coordinates.z) : null,
                R = mask.HasFlag(XT.Instrument.gen.CoordinateMask.R) ? new Angle(coordinates.rz) : null,
                AT = mask.HasFlag(XT.Instrument.gen.CoordinateMask.RX) ? new Angle(coordinates.rx) : null,
                BT = mask.HasFlag(XT.Instrument.gen.CoordinateMask.RY) ? new Angle(coordinates.ry) : null
            };
            return samplePosition;
        }

        /// <summary>
        /// Only two strategies are mapped: SimpleRectangular becomes RectangularStage and
        /// LimitsStandard stays LimitsStandard.
        /// </summary>
        public static LimitsEvaluationStrategy XTLimitsStrategyToSALLimitsStrategy(XT.Instrument.gen.LimitsEvaluationStrategy limitsStrategy)
        {
            switch (limitsStrategy)
            {
                case XT.Instrument.gen.LimitsEvaluationStrategy.LimitsStandard:
                    return LimitsEvaluationStrategy.LimitsStandard;
                case XT.Instrument.gen.LimitsEvaluationStrategy.SimpleRectangular:
                    return LimitsEvaluationStrategy.RectangularStage;
            }
            throw new NotSupportedException($"Unable to convert the specified XT LimitsEvaluationStrategy { limitsStrategy } into a SAL LimitsEvaluationStrategy.");
        }

        /// <summary>
        /// Inverse of XTLimitsStrategyToSALLimitsStrategy; NavigationStrategyToMoveStrategy calls
        /// it, so an unmapped value aborts a move before it starts.
        /// </summary>
        public static XT.Instrument.gen.LimitsEvaluationStrategy SALLimitsStrategyToXTLimitsStrategy(LimitsEvaluationStrategy limitsStrategy)
        {
            switch (limitsStrategy)
            {
                case LimitsEvaluationStrategy.LimitsStandard:
                    return XT.Instrument.gen.LimitsEvaluationStrategy.LimitsStandard;
                case LimitsEvaluationStrategy.RectangularStage:
                    return XT.Instrument.gen.LimitsEvaluationStrategy.SimpleRectangular;
            }
            throw new NotSupportedException($"Unable to convert the specified SAL LimitsEvaluationStrategy { limitsStrategy } into a XT LimitsEvaluationStrategy.");
        }

        /// <summary>
        /// The mask carries which axes the caller set, because toPosition has absent axes filled
        /// with 0. Any throw from the four conversions propagates before Move or MoveByOffset
        /// reaches its try block.
        /// </summary>
        public static XT.Instrument.gen.MoveParameters NavigationPositionToMoveParameters(NavigationPosition position)
        {
            XT.Instrument.gen.MoveParameters parameters = new XT.Instrument.gen.MoveParameters
            {
                toPosition = PositionToCoordinates(position.Position),
                Coordinates = SALCoordinateSystemToXTCoordinateSystem(position.System.CoordinateSystem),
                mask = PositionToCoordinateMask(position.Position),
                forView = SALViewTypeToXTViewType(position.System.ViewType)
            };
            return parameters;
        }
    }
}
