/*
 * Object-model-backed compustage placeholder: IsAvailable is false and every other member throws
 * NotSupportedException, so callers must check IsAvailable before calling anything else.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Positioning
{
    internal class CompustagePositioning : ObjectModelObject
	{
		/// <summary>
		/// Constant false, whatever the server reports for the object given to the constructor.
		/// </summary>
		public bool IsAvailable
		{
			get { return false; }
		}

		public CompustagePositioning(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}

        #region ICompustage Members

		public void LinkZToWorkingDistance()
        {
            throw new System.NotSupportedException();
        }

        public void Home()
        {
            throw new System.NotSupportedException();
        }

        public bool IsHomed()
        {
            throw new System.NotSupportedException();
        }

        public bool IsLinked()
        {
            throw new System.NotSupportedException();
        }

        public Position GetCurrentPosition(
            PositioningCoordinateSystem cs, 
            BeamType beamType = BeamType.Electron)
        {
            throw new System.NotSupportedException();
        }

        public void MoveToPosition(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs, BeamType beamtype = BeamType.Electron)
        {
            throw new System.NotSupportedException();
        }
        
		/// <summary>
		/// This overload selects by StageNavigationViewType instead of beam type, and it throws
		/// NotSupportedException just like the other overload.
		/// </summary>
		public void MoveToPosition(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs, StageNavigationViewType viewType)
		{
			throw new System.NotSupportedException();
		}

        #endregion
    }
}
