/*
 * Simulates the compustage in memory. It keeps one Position plus home, link and link-mode flags.
 * Move and Flip change that position, and GetPosition returns it whatever coordinate system is
 * asked for. Home and Link only ever set their flags to true, and nothing here clears them.
 */
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.RetractableDevices
{
    class Compustage : RetractableDevice
    {
        private bool homed;
        private bool linked;
        private bool zYLinkEnabled;
        private bool zBetaLinkEnabled;
        /// <summary>
        /// Starting pose: X and Y 0.1 mm, Z 4 mm, AT 90°, BT 0°.
        /// </summary>
        private Position compustagePosition = new Position() { X = 0.0001.Meters(), Y = 0.0001.Meters(), Z = 4.0.Millimeters(), AT = 90.0.Degrees(), BT = 0.0.Degrees() };

        public Compustage(SessionInformation sessionInformation, RetractableDeviceType type)
            : base(sessionInformation, type)
        {
        }

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public Positioning.INeutralMillPosition NeutralMillPosition
		{
            get { throw new NotSupportedException("Compustage is not supported on this tool"); }
        }

        /// <summary>
        /// Plain stored flag; setting it has no effect on Move or GetPosition.
        /// </summary>
        public bool IsZyLinkEnabled
        {
            get{ return zYLinkEnabled; }
            set { zYLinkEnabled = value; }
        }

        public bool IsBetaLinkEnabled
        {
            get { return zBetaLinkEnabled; }
            set { zBetaLinkEnabled = value; }
        }

        /// <summary>
        /// Mirrors the stage by negating X and turning BT by half a revolution. BT is raised by
        /// 180° when it is below -10°, and lowered by 180° otherwise. Example: X 0.1 mm and BT 0°
        /// become X -0.1 mm and BT -180°. A second Flip sees -180° &lt; -10°, so it adds 180°,
        /// restoring X 0.1 mm and BT 0°.
        /// </summary>
        public void Flip()
        {
            compustagePosition.X = (compustagePosition.X * -1).Meters();
            compustagePosition.BT += compustagePosition.BT < (-10).Degrees() ? 180.0.Degrees() : (-180.0).Degrees();
        }

        /// <summary>
        /// The coordinate system is ignored.
        /// </summary>
        public Position GetPosition(PositioningCoordinateSystem coordinateSystem)
        {
            return compustagePosition;
        }

        public void Home()
        {
            homed = true;
        }

        public bool IsHomed()
        {
            return homed;
        }

        public void Link()
        {
            linked = true;
        }

        /// <summary>
        /// Absolute mode copies each non-null axis of the request and leaves null axes as they are.
        /// Any other mode adds each non-null delta to the stored axis. If a stored axis is null, it
        /// takes the request's value as is, even when that value is null too. Example: BT 0° and a
        /// relative BT of 30° give 30°. The beam type is not used.
        /// </summary>
        public void Move(Position position, PositioningCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode, BeamType beamType = BeamType.Ion)
		{
            if(positioningMoveMode == PositioningMoveMode.Absolute)
            {
                if (position.X != null) compustagePosition.X = position.X;
                if (position.Y != null) compustagePosition.Y = position.Y;
                if (position.Z != null) compustagePosition.Z = position.Z;
                if (position.AT != null) compustagePosition.AT = position.AT;
                if (position.BT != null) compustagePosition.BT = position.BT;
            }
            else
            {
                if (compustagePosition.X != null)
                {
                    if (position.X != null) compustagePosition.X += position.X;
                }
                else compustagePosition.X = position.X;

                if (compustagePosition.Y != null)
                {
                    if (position.Y != null) compustagePosition.Y += position.Y;
                }
                else compustagePosition.Y = position.Y;

                if (compustagePosition.Z != null)
                {
                    if (position.Z != null) compustagePosition.Z += position.Z;
                }
                else compustagePosition.Z = position.Z;

                if (compustagePosition.AT != null)
                {
                    if (position.AT != null) compustagePosition.AT += position.AT;
                }
                else compustagePosition.AT = position.AT;

                if (compustagePosition.BT != null)
                {
                    if (position.BT != null) compustagePosition.BT += position.BT;
                }
                else compustagePosition.BT = position.BT;
            }
        }

        public bool IsLinked()
        {
            return linked;
        }
    }
}
