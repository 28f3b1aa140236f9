/*
 * Provides placeholder compustage types. Every method, and the NeutralMillPosition getter, throws
 * NotSupportedException, and each flag property reports false. Compustage takes its constructor
 * arguments without storing them and ignores writes to its link flags.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using System;

namespace Rendario.Applications.SAL.Positioning
{
    internal class Compustage : ICompustagePositioning
    {
        public Compustage(ISessionInformation sessionInformation, PositioningFunctionGroupBase functionGroup)
        {
        }

        public void Flip()
        {
            throw new NotSupportedException();
        }

        public void Home()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes are discarded, so setting true and reading back still gives false.
        /// </summary>
        public bool IsZyLinkEnabled
        {
            get { return false; }
            set { }
        }

        public bool IsBetaLinkEnabled
        {
            get { return false; }
            set { }
        }

        public INeutralMillPosition NeutralMillPosition
        {
            get { throw new NotSupportedException(); }
        }

        public bool IsHomed
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Gets its name and session from ObjectModelObject, but supports none of its own operations.
    /// </summary>
    internal class CompustagePositioning
        : ObjectModelObject
    {
        /// <summary>
        /// Declared with new rather than override, so code holding this object as an
        /// ObjectModelObject sees the base IsAvailable, not this false.
        /// </summary>
        public new bool IsAvailable
        {
            get { return false; }
        }

        public CompustagePositioning(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public void LinkZToWorkingDistance()
        {
            throw new NotSupportedException();
        }

        public void Home()
        {
            throw new NotSupportedException();
        }

        public bool IsHomed()
        {
            throw new NotSupportedException();
        }

        public bool IsLinked()
        {
            throw new NotSupportedException();
        }

        public Position GetCurrentPosition(PositioningCoordinateSystem cs, BeamType beamType = BeamType.Electron)
        {
            throw new NotSupportedException();
        }

        public void MoveToPosition(Position position, PositioningMoveMode positioningMoveMode,
            PositioningCoordinateSystem cs, BeamType beamtype = BeamType.Electron)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This overload is chosen by passing a StageNavigationViewType instead of a BeamType; it
        /// throws like the others.
        /// </summary>
        public void MoveToPosition(Position position, PositioningMoveMode positioningMoveMode,
            PositioningCoordinateSystem cs, StageNavigationViewType viewType)
        {
            throw new NotSupportedException();
        }
    }
}
