/*
 * Drives the compustage through the server's compustage navigation and general navigation objects.
 * Each public method and property first checks the tool: the server version must not be 12.3, and
 * a retractable device of type Compustage must be listed. The Z-Y and Z-beta link settings are
 * held in local fields and reach the server only when applied to a move strategy. MoveToPosition
 * builds a coordinate mask from the axes present in the Position and picks an absolute or offset
 * move. Conversions map beam types, navigation view types and coordinate systems to the server's
 * enums.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.RetractableDevices;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;
using System;
using System.Linq;


namespace Rendario.Applications.SAL.Positioning
{
    internal class CompustagePositioning : ObjectModelObject
    {
        private readonly ICompustageNavigation mCompustageNavigation;
        private readonly INavigation mNavSystem;
        private OMCompustageDevice compustageDevice;
        private Hint linkZToWdHint;
        private const string LinkZToWdOMObjectName = "HintLinkZtoWD";
        /// <summary>
        /// Both flags start false and are never read from the server; the getters return what was
        /// last set here.
        /// </summary>
        private bool zBetalinkEnabled = false;
        private bool zYLinkEnabled = false;

        public bool IsZyLinkEnabled
        {
            get
            {
                CheckToolForCompustageAvailability();
                return zYLinkEnabled;
            }
            set
            {
                CheckToolForCompustageAvailability();
                zYLinkEnabled = value;
            }
        }

        public bool IsBetaLinkEnabled
        {
            get
            {
                CheckToolForCompustageAvailability();
                // Beta link access also needs a server where IsBetaLinkEnabledSupported returns
                // true, otherwise NotSupportedException is thrown.
                CheckToolForBetaLinkEnabledSupport();
                return zBetalinkEnabled;
            }
            set
            {
                CheckToolForCompustageAvailability();
                CheckToolForBetaLinkEnabledSupport();
                zBetalinkEnabled = value;
            }
        }

        public CompustagePositioning(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            // Both navigation interfaces are fetched once from the object this instance wraps.
            this.mCompustageNavigation = GetOMObject<ICompustageNavigation>();
            mNavSystem = GetOMObject<INavigation>();

            compustageDevice = new OMCompustageDevice(sessionInfo, objectName);
            // The hint lives under the same object name, e.g.
            // "Instrument.Positioning.Compustage.HintLinkZtoWD" when built with that name.
            linkZToWdHint = new Hint(sessionInfo, string.Format("{0}.{1}", objectName, LinkZToWdOMObjectName));
        }

        public void Home()
        {
            try
            {
                this.CheckToolForCompustageAvailability();
                compustageDevice.Home();
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // COM errors are wrapped, logged with an empty second argument and rethrown; the
                // availability check's own exceptions are not wrapped.
                var salException = new SALPositioningException("Cannot home compustage", e);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }

        public bool IsHomed()
        {
            this.CheckToolForCompustageAvailability();
            return compustageDevice.IsHomed();
        }

        public void LinkZToWorkingDistance()
        {
            try
            {
                CheckToolForCompustageAvailability();
                mCompustageNavigation.LinkZToWorkingDistance();
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                var salException = new SALPositioningException("Cannot link compustage ( "+ linkZToWdHint.Message + " )", e);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }

        public bool IsLinked()
        {
            CheckToolForCompustageAvailability();
            // Any linking state other than Linked gives false.
            return mCompustageNavigation.GetLinkingState() == LinkingZtoWorkingDistanceState.Linked;
        }


        public void Flip()
        {
            CheckToolForCompustageAvailability();
            // The flip uses its own strategy with compucentric rotation on both axes; the link
            // flags are not applied to it.
            var moveStrategy = GetFlipMoveStrategy();
            mCompustageNavigation.CompucentricFlip(moveStrategy);
        }

        public Position GetCurrentPosition(PositioningCoordinateSystem cs, BeamType beamType = BeamType.ElectronBeam)
        {
            CheckToolForCompustageAvailability();
            // The default beam type is the electron beam, mapped to NEBEAM.
            var coords = mNavSystem.GetCurrentPosition(ConvertBeamTypeSALtoXt(beamType), ConvertCoordinateSystemSALToXt(cs));
            return ConvertCoordinatesToPosition(coords);
        }

        public void MoveToPosition(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs, BeamType beamtype = BeamType.ElectronBeam)
        {
            // The beam type is converted before the availability check in the overload it calls,
            // so an unsupported beam type throws ArgumentException even on a tool without
            // compustage.
            MoveToPosition(position, positioningMoveMode, cs, ConvertBeamTypeSALtoXt(beamtype));
        }

        public void MoveToPosition(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs, StageNavigationViewType detectorType)
        {
            MoveToPosition(position, positioningMoveMode, cs, ConvertStageNavigationTypeSALtoXt(detectorType));
        }

        public void MoveToPosition(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs, NavigationViewType navigationViewType)
        {
            CheckToolForCompustageAvailability();

            // The default strategy for the view gets the link settings first, and beam shift reset
            // is then always turned on.
            var moveStrategy = mNavSystem.CreateDefaultMoveStrategy(navigationViewType);
            ApplyCompustageMoveOptions(ref moveStrategy);
            moveStrategy.ResetBeamShiftToZero = true;

            // Only axes present in the Position are put in the mask; e.g. a Position with X and AT
            // gives mask X|RX, and the other toPosition fields stay at their defaults. AT maps to
            // RX and BT to RY.
            var moveParams = new MoveParameters();
            if (position.HasX)
            {
                moveParams.mask |= CoordinateMask.X;
                moveParams.toPosition.x = position.X.Value;
            }
            if (position.HasY)
            {
                moveParams.mask |= CoordinateMask.Y;
                moveParams.toPosition.y = position.Y.Value;
            }
            if (position.HasZ)
            {
                moveParams.mask |= CoordinateMask.Z;
                moveParams.toPosition.z = position.Z.Value;
            }
            if (position.HasAT)
            {
                moveParams.mask |= CoordinateMask.RX;
                moveParams.toPosition.rx = position.AT.Value;
            }
            if (position.HasBT)
            {
                moveParams.mask |= CoordinateMask.RY;
                moveParams.toPosition.ry = position.BT.Value;
            }

            moveParams.Coordinates = ConvertCoordinateSystemSALToXt(cs);
            moveParams.forView = navigationViewType;
            // Relative mode goes through MoveByOffset and every other mode through Move, with the
            // same parameters and strategy.
            if (positioningMoveMode == PositioningMoveMode.Relative)
                mNavSystem.MoveByOffset(ref moveParams, moveStrategy);
            else
                mNavSystem.Move(ref moveParams, moveStrategy);
        }

        /// <summary>
        /// Applies the user's preferences for the compustage to the given move strategy
        /// </summary>
        private void ApplyCompustageMoveOptions(ref IMoveStrategy strategy)
        {
            // Strategies that are not compustage strategies are left untouched.
            var compuStrategy = strategy as ICompustageMoveStrategy;
            if (compuStrategy != null)
            {
                compuStrategy.UseZYLink = zYLinkEnabled;
                // On servers without beta link support the tilt compensation property is not set
                // at all.
                if (IsBetaLinkEnabledSupported())
                    compuStrategy.CompensateSampleTiltDuringZMoves = zBetalinkEnabled;
            }
        }

        internal void CheckToolForCompustageAvailability()
        {
            // Version 12.3 is rejected outright; e.g. 12.2 and 12.4 both pass this test.
            var version = Microscope.GetMicroscopeInterface().InstrumentServices.InstrumentInfo.ServerVersion;
            if (version.Major == 12 && version.Minor == 3)
            {
                throw new NotSupportedException("The compustage feature is not accessible in the current XT version.");
            }
            // FirstOrDefault yields null when no listed device has the Compustage type, which
            // triggers the exception below.
            var rd = Microscope.GetMicroscopeInterface().RetractableDevices.RetractableDeviceManager.DeviceList.FirstOrDefault(
                        rd2 => rd2.DeviceType == RetractableDeviceType.Compustage);
            if (rd == null)
            {
                throw new InvalidOperationException("Compustage device is not available on this tool.");
            }
        }

        private void CheckToolForBetaLinkEnabledSupport()
        {
            if (IsBetaLinkEnabledSupported() == false)
            {
                throw new NotSupportedException("The Z-Beta link property is not accessible in the current XT version.");
            }
        }

        private bool IsBetaLinkEnabledSupported()
        {
            var version = Microscope.GetMicroscopeInterface().InstrumentServices.InstrumentInfo.ServerVersion;
            // Only major version 12 with minor below 4 is unsupported: 12.3 gives false, while
            // 12.4, 11.0 and 13.0 give true.
            if (version.Major == 12 && version.Minor < 4)
            {
                return false;
            }

            return true;
        }

        private Position ConvertCoordinatesToPosition(Coordinates coords)
        {
            // All five axes are filled from the raw server doubles through the single-argument
            // Length and Angle constructors.
            return new Position
            {
                X = new Length(coords.x),
                Y = new Length(coords.y),
                Z = new Length(coords.z),
                AT = new Angle(coords.rx),
                BT = new Angle(coords.ry)
            };
        }

        private NavigationViewType ConvertBeamTypeSALtoXt(BeamType beamType)
        {
            switch (beamType)
            {
                case BeamType.ElectronBeam:
                    return NavigationViewType.NEBEAM;
                case BeamType.IonBeam:
                    return NavigationViewType.IBEAM;
                case BeamType.MillingBeam:
                    return NavigationViewType.MBEAM;
                case BeamType.Camera:
                    return NavigationViewType.CAMERADCI;
                default:
                    // Beam types without a mapping throw instead of falling back to a default
                    // view.
                    throw new ArgumentException(beamType + " is not compatible with the compustage. ");
            }
        }

        private NavigationViewType ConvertStageNavigationTypeSALtoXt(StageNavigationViewType navigationType)
        {
            switch (navigationType)
            {
                case StageNavigationViewType._SEM:
                    return NavigationViewType.NEBEAM;
                case StageNavigationViewType._FIB:
                    return NavigationViewType.IBEAM;
                case StageNavigationViewType._ML:
                    return NavigationViewType.MBEAM;
                case StageNavigationViewType._MC:
                    // _MC maps to MCDIPLUS, a view that has no BeamType counterpart in
                    // ConvertBeamTypeSALtoXt.
                    return NavigationViewType.MCDIPLUS;
                case StageNavigationViewType._CAM:
                    return NavigationViewType.CAMERADCI;
                default:
                    throw new ArgumentException(navigationType + " is not compatible with the compustage. ");
            }
        }

        private Rendario.XT.Instrument.gen.CoordinateSystemType ConvertCoordinateSystemSALToXt(PositioningCoordinateSystem cs)
        {
            switch (cs)
            {
                case PositioningCoordinateSystem.CompustageSpecimen:
                    return Rendario.XT.Instrument.gen.CoordinateSystemType.COMPUSTAGESPECIMEN;
                case PositioningCoordinateSystem.Compustage:
                    return Rendario.XT.Instrument.gen.CoordinateSystemType.COMPUSTAGE;
                case PositioningCoordinateSystem.Sample:
                    return Rendario.XT.Instrument.gen.CoordinateSystemType.SPECIMEN;
                case PositioningCoordinateSystem.Stage:
                    return Rendario.XT.Instrument.gen.CoordinateSystemType.STAGE;
            }

            // Unlike the other conversions, an unmapped coordinate system falls back to STAGE
            // instead of throwing.
            return Rendario.XT.Instrument.gen.CoordinateSystemType.STAGE;
        }

        /// <summary>
        /// Retrieves a move strategy that already includes the user's preferences for the compustage
        /// </summary>
        private Rendario.XT.Instrument.gen.IMoveStrategy GetMoveStrategy(BeamType beamType = BeamType.ElectronBeam)
        {
            // It builds the same settings as ApplyCompustageMoveOptions, but on a fresh default
            // strategy for the given beam type.
            var strategy = mNavSystem.CreateDefaultMoveStrategy(ConvertBeamTypeSALtoXt(beamType));
            var compuStrategy = strategy as Rendario.XT.Instrument.gen.ICompustageMoveStrategy;
            if (compuStrategy != null)
            {
                compuStrategy.UseZYLink = zYLinkEnabled;
                if (IsBetaLinkEnabledSupported())
                    compuStrategy.CompensateSampleTiltDuringZMoves = zBetalinkEnabled;
            }
            return strategy;
        }

        private Rendario.XT.Instrument.gen.IMoveStrategy GetFlipMoveStrategy(BeamType beamType = BeamType.ElectronBeam)
        {
            var strategy = mNavSystem.CreateDefaultMoveStrategy(ConvertBeamTypeSALtoXt(beamType));
            var compuStrategy = strategy as Rendario.XT.Instrument.gen.ICompustageMoveStrategy;
            if (compuStrategy != null)
            {
                // Both rotation flags are set only on compustage strategies; any other strategy is
                // returned unchanged.
                compuStrategy.CompucentricRotationWithAxisA = true;
                compuStrategy.CompucentricRotationWithAxisB = true;
            }
            return strategy;
        }
    }
}
