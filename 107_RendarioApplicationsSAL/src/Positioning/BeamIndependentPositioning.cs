/*
 * Routes stage position reads and moves to one of three BeamPositioning instances, chosen by the
 * Beamtype property. Raw-stage reads and raw moves always go through the electron-beam instance.
 * Move raises StageMoved after the selected instance returns, and the event carries the raw
 * position rather than the position in the requested system. Beam travel and sight positioning are
 * served by two nested in-memory classes; on each change they block the calling thread for five
 * seconds, update their state and then raise their change events. The cap-probe flag is a static
 * field, so every instance shares it.
 */
namespace Rendario.Applications.SAL.Positioning
{
    using System;
    using System.Threading;

    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common;
    using Rendario.Common.Metadata;
    using Rendario.Common.Quantities;

    internal class BeamIndependentPositioning
    {
        /// <summary>
        /// Static rather than per instance: SetCapProbeMoves on any instance changes what
        /// GetCapProbeMoves returns on all of them, and the value starts false for the whole
        /// process.
        /// </summary>
        private static bool capProbeMoves = false;

        /// <summary>
        /// The three positioners are stored without null checks. A null one fails with a
        /// NullReferenceException only when Beamtype selects it, or, for the electron one, on any
        /// raw read or raw move.
        /// </summary>
        private readonly BeamPositioning ebeamPositioning;
        private readonly BeamPositioning ibeamPositioning;
        private readonly BeamPositioning infraredbeamPositioning;
        /// <summary>
        /// Raised only from Move; MoveToRawPosition and MoveStageToUnderBeam change position
        /// without raising it.
        /// </summary>
        public event EventHandler<EventArgs<Position>> StageMoved;

        private void OnStageMoved()
        {
            if (this.StageMoved != null)
            {
                this.StageMoved(this, new EventArgs<Position>(this.GetRawPosition()));
            }
        }

        /// <summary>
        /// Selects which positioner GetPosition and Move use. Setting it moves nothing, raises no
        /// event and is independent of the beam reported by BeamTravel.
        /// </summary>
        public BeamType Beamtype
        {
            get
            {
                return beamtype;
            }

            set
            {
                beamtype = value;
            }
        }

        private BeamType beamtype = BeamType.Electron;

        public IBeamTravel BeamTravel { get; private set; }

        public ISightPositioning SightPositioning { get; private set; }

        /// <summary>
        /// Each instance gets its own offline beam travel and sight positioning objects, so the
        /// current beam and sight position are not shared between instances, unlike the static
        /// cap-probe flag.
        /// </summary>
        public BeamIndependentPositioning(ISessionInformation sessionInfo, string positioningObjectModelObjectName, BeamPositioning ebeamPositioning, BeamPositioning ibeamPositioning, BeamPositioning infraredbeamPositioning)
        {
            this.ebeamPositioning = ebeamPositioning;
            this.ibeamPositioning = ibeamPositioning;
            this.infraredbeamPositioning = infraredbeamPositioning;
            this.BeamTravel = new OfflineBeamTravel();
            this.SightPositioning = new OfflineSightPositioning();
        }

        public void StopMoving(bool isEmergencyStop)
        {
        }

        public bool IsHomed()
        {
            return true;
        }

        public void HomeAllAxes()
        {
        }

        public void HomeAxes(StageAxisMask axesMask)
        {
        }

        /// <summary>
        /// Always reads the electron positioner in the StageRaw system, whatever Beamtype is
        /// selected; OnStageMoved uses this for its event data.
        /// </summary>
        public Position GetRawPosition()
        {
            return this.ebeamPositioning.GetPosition(PositioningCoordinateSystem.StageRaw);
        }

        public Position GetPosition(PositioningCoordinateSystem cs)
        {
            Position res;
            // FloatingBeam1 and FloatingBeam2 both map to the infrared positioner; any other
            // BeamType value throws SALException before any positioner is queried.
            switch (beamtype)
            {
                case BeamType.Electron:
                    res = this.ebeamPositioning.GetPosition(cs);
                    break;
                case BeamType.Ion:
                    res = this.ibeamPositioning.GetPosition(cs);
                    break;
                case BeamType.FloatingBeam1:
                case BeamType.FloatingBeam2:
                    res = this.infraredbeamPositioning.GetPosition(cs);
                    break;
                default:
                    throw new SALException("Not supported");
            }

            return res;
        }

        /// <summary>
        /// Ignores Beamtype and goes through BeamPositioning.MoveToPosition on the electron
        /// positioner, which validates the precision threshold, performs the move and then sleeps
        /// for the configured stabilize delay; StageMoved is not raised.
        /// </summary>
        public StageAxisMask MoveToRawPosition(Position position, PositioningMoveMode positioningMoveMode, PositioningRangeAdjustmentMode rangeAdjustmentMode, Position precisionThreshold, PositioningSettlingTimeUsageMode settlingTimeUsageMode)
        {
            return this.ebeamPositioning.MoveToPosition(position, PositioningCoordinateSystem.StageRaw, positioningMoveMode, rangeAdjustmentMode, precisionThreshold, settlingTimeUsageMode);
        }

        public void Move(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
        {
            switch (beamtype)
            {
                case BeamType.Electron:
                    this.ebeamPositioning.Move(position, positioningMoveMode, cs);
                    break;
                case BeamType.Ion:
                    this.ibeamPositioning.Move(position, positioningMoveMode, cs);
                    break;
                case BeamType.FloatingBeam1:
                case BeamType.FloatingBeam2:
                    this.infraredbeamPositioning.Move(position, positioningMoveMode, cs);
                    break;
                default:
                    throw new SALException("Not supported");
            }

            // Raised only after the selected Move returns; an unsupported Beamtype throws first,
            // so no event fires for it.
            this.OnStageMoved();
        }

        public void MoveAsync(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
        {
        }

        internal void TiltEucentric(Angle tiltAngle, PositioningMoveMode positioningMoveMode)
        {
        }

        public bool IsZPosLinkedToFreeWorkingDistance()
        {
            return true;
        }

        public bool IsRelinkZPosToFreeWorkingDistanceRecommended()
        {
            return false;
        }

        public void SetAutoZeroBeamShift(bool enableAutoZeroBeamShift)
        {
        }

        public bool SetMoveWithBeamShift(bool enableMoveWithBeamShift)
        {
            return enableMoveWithBeamShift;
        }

        public BeamType StageIsUnderWhichBeam()
        {
            return this.BeamTravel.StageIsUnderWhichBeam();
        }

        public void MoveStageToUnderBeam(BeamType beam)
        {
            // Blocks the caller for about five seconds and then raises SightBeamChanged on the
            // beam travel object, not StageMoved.
            this.BeamTravel.MoveStageToUnderBeam(beam);
        }

        public void WaitForIdle(int timeOut)
        {
        }

        public void SetCapProbeMoves(bool enable)
        {
            capProbeMoves = enable;
        }

        public bool GetCapProbeMoves()
        {
            return capProbeMoves;
        }

        public void SetStageSafeMoves(bool enable)
        {
        }

        public bool GetStageSafeMoves()
        {
            return true;
        }

        public double GetStageCurrent()
        {
            return 1000;
        }

        public void ResetBeamShift(bool compensate)
        {
        }

        /// <summary>
        /// Keeps the current beam in a field that starts at Electron; every change request is
        /// accepted because CanMoveStageToUnderBeam and IsAvailable always return true.
        /// </summary>
        private class OfflineBeamTravel : IBeamTravel
        {
            private BeamType currentBeam = BeamType.Electron;

            public bool IsAvailable
            {
                get
                {
                    return true;
                }
            }

            public BeamType StageIsUnderWhichBeam()
            {
                return this.currentBeam;
            }

            public void MoveStageToUnderBeam(BeamType beam)
            {
                // Delay by five seconds to simulate the time it takes for the stage to move under a beam.
                Thread.Sleep(TimeSpan.FromSeconds(value: 5.0));
                // The beam is stored before the event is raised, so a handler that calls
                // StageIsUnderWhichBeam already sees the new beam. The five-second sleep above
                // happens even when the requested beam is already current.
                this.currentBeam = beam;

                var args = new SalSightBeamChangedEventArgs {
                    BeamType = beam
                };
                this.OnStageMovedToUnderBeam(args);
            }

            public event EventHandler<SalSightBeamChangedEventArgs> SightBeamChanged;

            private void OnStageMovedToUnderBeam(SalSightBeamChangedEventArgs bt)
            {
                // Copying the delegate to a local means the null check and the call use the same
                // handler list, even if a subscriber detaches in between.
                var handler = this.SightBeamChanged;
                if (handler != null)
                {
                    handler(this, bt);
                }
            }

            public bool CanMoveStageToUnderBeam(BeamType beam)
            {
                return true;
            }
        }

        private class OfflineSightPositioning : ISightPositioning
        {
            /// <summary>
            /// Holds the default value of SightPosition until the first MoveStageToSightPosition
            /// call with a position that differs from it.
            /// </summary>
            private SightPosition currentSightPosition;

            public bool IsAvailable
            {
                get
                {
                    return true;
                }
            }

            private void OnCurrentSightPositionChanged(SightPositionChangedEventArgs e)
            {
                var handler = this.CurrentSightPositionChanged;
                if (handler != null)
                {
                    handler(this, e);
                }
            }

            public SightPosition GetCurrentSightPosition()
            {
                return this.currentSightPosition;
            }

            public void MoveStageToSightPosition(SightPosition sightPosition)
            {
                // A request equal to the current sight position, as decided by SightPosition's !=
                // operator, returns at once with no delay and no event.
                if (this.currentSightPosition != sightPosition)
                {
                    // Delay by five seconds to simulate the time it takes for the stage to move under a beam.
                    Thread.Sleep(TimeSpan.FromSeconds(value: 5.0));
                    // Stored before the event is raised, so handlers reading
                    // GetCurrentSightPosition see the new value.
                    this.currentSightPosition = sightPosition;

                    var args = new SightPositionChangedEventArgs {
                        CurrentSightPosition = this.currentSightPosition
                    };
                    this.OnCurrentSightPositionChanged(args);
                }
            }

            public event EventHandler<SightPositionChangedEventArgs> CurrentSightPositionChanged;
        }
    }
}
