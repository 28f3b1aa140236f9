/*
 * Wraps one server stage object and converts between the SAL positioning types and the server's
 * navigation and coordinate types. The four interface properties all cast the same OMObject, which
 * comes from the ObjectModelObject base for the given session and object name, so they are views
 * of one object. The other methods are stateless mappings. Enums are switched case by case and
 * throw SALPositioningException on any value they do not list. Position values are turned into
 * axis masks or Coordinates, or rebuilt from server PositionLimit data, with SAL axes R, AT and BT
 * paired with server Rz, Rx and Ry.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL;

using System;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// This class encapsulates the server interfaces that provide access to the stage and it navigation
    /// </summary>
    internal class OMBulkStage : ObjectModelObject
    {
        public OMBulkStage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #region Server Object Interfaces

        /// <summary>
        /// Each of these properties casts OMObject again on every access. If the server object does
        /// not implement the requested interface, the cast throws InvalidCastException.
        /// </summary>
        public IBulkStageNavigation BulkStageNavigation
        {
            get { return (IBulkStageNavigation)OMObject; }
        }

        public Navigation Navigation
        {
            get { return (Navigation)OMObject; }
        }

        public IBulkStageDevice BulkStageDevice
        {
            get { return (IBulkStageDevice)OMObject; }
        }

        public INavigationRestrictions NavigationRestriction
        {
            get { return (INavigationRestrictions)OMObject; }
        }

        #endregion

        #region Conversion of old API objects into server objects

        /// <summary>
        /// Maps the four beam types that have a navigation view. NavigationViewType.Quad has no
        /// BeamType counterpart here, so it can only be reached through
        /// ConvertStageNavigationTypeSALtoXt. Any other BeamType value throws.
        /// </summary>
        public NavigationViewType NavigationViewTypeForBeamType(Rendario.Common.Metadata.BeamType beamType)
        {
            switch (beamType)
            {
                case Rendario.Common.Metadata.BeamType.Electron:
                    return NavigationViewType.Electron;

                case Rendario.Common.Metadata.BeamType.Ion:
                    return NavigationViewType.Ion;

                case Rendario.Common.Metadata.BeamType.InfraRed:
                    return NavigationViewType.InfraRed;

                case Rendario.Common.Metadata.BeamType.Light:
                    return NavigationViewType.Light;

                default:
                    throw new SALPositioningException("Unable to convert the specified beamType into a navigation view type.");
            }
        }

        /// <summary>
        /// Same mapping as NavigationViewTypeForBeamType but from the SAL navigation enum, which
        /// adds Quad. Values outside the five listed cases throw SALPositioningException.
        /// </summary>
        public NavigationViewType ConvertStageNavigationTypeSALtoXt(StageNavigationViewType navigationType)
        {
            switch (navigationType)
            {
                case StageNavigationViewType.Electron:
                    return NavigationViewType.Electron;

                case StageNavigationViewType.Ion:
                    return NavigationViewType.Ion;

                case StageNavigationViewType.Light:
                    return NavigationViewType.Light;

                case StageNavigationViewType.InfraRed:
                    return NavigationViewType.InfraRed;

                case StageNavigationViewType.Quad:
                    return NavigationViewType.Quad;

                default:
                    throw new SALPositioningException("Unable to convert the specified beamType into a navigation view type.");
            }
        }

        /// <summary>
        /// Builds the server axis mask by OR-ing one flag for each axis the position carries,
        /// translating R to Rz, AT to Rx and BT to Ry. Example: a position with only X and R yields
        /// X | Rz, and a position with no axes yields CoordinateMask.None.
        /// </summary>
        internal CoordinateMask CoordinateMaskForPosition(Position position)
        {
            var coordinateMask = CoordinateMask.None;

            if (position.HasX)
            {
                coordinateMask |= CoordinateMask.X;
            }

            if (position.HasY)
            {
                coordinateMask |= CoordinateMask.Y;
            }

            if (position.HasZ)
            {
                coordinateMask |= CoordinateMask.Z;
            }

            if (position.HasR)
            {
                coordinateMask |= CoordinateMask.Rz;
            }

            if (position.HasAT)
            {
                coordinateMask |= CoordinateMask.Rx;
            }

            if (position.HasBT)
            {
                coordinateMask |= CoordinateMask.Ry;
            }
            return coordinateMask;
        }

        /// <summary>
        /// RawStage corresponds to the stage-holder system and the other four match by name.
        /// PositioningCoordinateSystemForCoorrdinateSystemType is the inverse over the same five
        /// pairs, so a listed value round-trips through both unchanged.
        /// </summary>
        public CoordinateSystemType CoordinateSystemTypeForPositioningCoordinateSystem(PositioningCoordinateSystem posCoordSys)
        {
            switch (posCoordSys)
            {
                case PositioningCoordinateSystem.Project:
                    return CoordinateSystemType.ProjectCoordinateSystem;

                case PositioningCoordinateSystem.RawStage:
                    return CoordinateSystemType.StageHolderCoordinateSystem;

                case PositioningCoordinateSystem.User:
                    return CoordinateSystemType.UserCoordinateSystem;

                case PositioningCoordinateSystem.BeamImage:
                    return CoordinateSystemType.BeamImageCoordinateSystem;

                case PositioningCoordinateSystem.SampleHolder:
                    return CoordinateSystemType.SampleHolderCoordinateSystem;

                default:
                    throw new SALPositioningException($"Unable to convert the specified PositioningCoordinateSystem into CoordinateSystemType");
            }
        }

        public PositioningCoordinateSystem PositioningCoordinateSystemForCoorrdinateSystemType(CoordinateSystemType xtCoordinateSystemType)
        {
            switch (xtCoordinateSystemType)
            {
                case CoordinateSystemType.ProjectCoordinateSystem:
                    return PositioningCoordinateSystem.Project;

                case CoordinateSystemType.StageHolderCoordinateSystem:
                    return PositioningCoordinateSystem.RawStage;

                case CoordinateSystemType.UserCoordinateSystem:
                    return PositioningCoordinateSystem.User;

                case CoordinateSystemType.BeamImageCoordinateSystem:
                    return PositioningCoordinateSystem.BeamImage;

                case CoordinateSystemType.SampleHolderCoordinateSystem:
                    return PositioningCoordinateSystem.SampleHolder;

                // The message names the unmapped server value, so an unsupported coordinate system
                // can be identified from the exception alone.
                default:
                    throw new SALPositioningException($"Unable to convert {nameof(CoordinateSystemType)} {xtCoordinateSystemType} " +
                                 $"to PositioningCoordinateSystem");
            }
        }

        /// <summary>
        /// A missing axis becomes 0, which the Coordinates result cannot tell apart from a real
        /// zero. CoordinateMaskForPosition gives the matching set of axes that were actually
        /// present.
        /// </summary>
        public Coordinates CoordinatesForPosition(Position position)
        {
            // ry carries BT when the position has it.
            return new Coordinates
            {
                x = position.HasX ? (double)position.X : 0,
                y = position.HasY ? (double)position.Y : 0,
                z = position.HasZ ? (double)position.Z : 0,
                rx = position.HasAT ? (double)position.AT : 0,    // Rx on server = AT in SAL coordinate system
                ry = position.HasBT ? (double)position.BT : 0,    // Ry on server = BT in SAL coordinate system
                rz = position.HasR ? (double)position.R : 0,   // Rz on server = r in SAL coordinate system
            };
        }

        /// <summary>
        /// limitedAxes is reinterpreted as a CoordinateMask, and each boundary is copied only when
        /// its flag is set; otherwise that axis is set to null. Example: limitedAxes of X | Rz
        /// yields a Position with only X and R, taken from boundaries.x and boundaries.rz.
        /// </summary>
        public Position PositionForPositionLimits(PositionLimit positionLimit)
        {
            return new Position
            {
                X = (((CoordinateMask)positionLimit.limitedAxes).HasFlag(CoordinateMask.X)) ? (Length)positionLimit.boundaries.x : null,
                Y = (((CoordinateMask)positionLimit.limitedAxes).HasFlag(CoordinateMask.Y)) ? (Length)positionLimit.boundaries.y : null,
                Z = (((CoordinateMask)positionLimit.limitedAxes).HasFlag(CoordinateMask.Z)) ? (Length)positionLimit.boundaries.z : null,
                AT = (((CoordinateMask)positionLimit.limitedAxes).HasFlag(CoordinateMask.Rx)) ? (Angle)positionLimit.boundaries.rx : null,  // Rx on server = AT in SAL coordinate system
                BT = (((CoordinateMask)positionLimit.limitedAxes).HasFlag(CoordinateMask.Ry)) ? (Angle)positionLimit.boundaries.ry : null,
                R = (((CoordinateMask)positionLimit.limitedAxes).HasFlag(CoordinateMask.Rz)) ? (Angle)positionLimit.boundaries.rz : null   // Rz on server = r in SAL coordinate system
            };
        }

        #endregion
    }
}
