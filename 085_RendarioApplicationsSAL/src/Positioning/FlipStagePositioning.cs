/*
 * Represents a flip stage that is reported as absent: IsAvailable is fixed at false and every
 * other property throws NotSupportedException. PositioningFunctionGroup hands it out so that
 * callers can test IsAvailable before touching the stage interfaces.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{   
    /*CMDOCU<
        Summary: FlipStagePositioning class provides functions for Flip Stage Positioning.
        SummaryDetail: FlipStagePositioning class provides specific functions for Flip Stage Positioning.
        UsageNote: no_note
        SeeAlso: PositioningFunctionGroup
        CMDOCU>*/
    internal class FlipStagePositioning : ObjectModelObject, IFlipStagePositioning
    {
        /// <summary>
        /// Only forwards the session and object name to ObjectModelObject; PositioningFunctionGroup
        /// passes an empty name here.
        /// </summary>
        public FlipStagePositioning(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }

        /// <summary>
        /// Overrides the base availability with a constant false, whatever session or object name
        /// was given, so this is the one member that can be read without an exception.
        /// </summary>
        public override bool IsAvailable
        {
            get { return false; }
        }

        /// <summary>
        /// Like each axis accessor and QuickFlip below, this throws on every read. No object is
        /// created, so there is nothing to cache or dispose.
        /// </summary>
        public IActiveStage Stage
        {
            get
            {
                throw new System.NotSupportedException("Flip stage is not supported on this tool");
            }
        }
        public IFlipStageLockedAxes FlipStageLockedAxes
        {
            get
            {
                throw new System.NotSupportedException("Flip stage is not supported on this tool");
            }
        }

        public IFlipStageUnavailableAxes FlipStageUnavailableAxes
        {
            get
            {
                throw new System.NotSupportedException("Flip stage is not supported on this tool");
            }
        }

        public IFlipStageNotHomedAxes FlipStageNotHomedAxes
        {
            get
            {
                throw new System.NotSupportedException("Flip stage is not supported on this tool");
            }
        }

        public IFlipStageReadableAxes FlipStageReadableAxes
        {
            get
            {
                throw new System.NotSupportedException("Flip stage is not supported on this tool");
            }
        }

        public IFlipStageWriteableAxes FlipStageWriteableAxes
        {
            get
            {
                throw new System.NotSupportedException("Flip stage is not supported on this tool");
            }
        }

        public IQuickFlip QuickFlip
        {
            get
            {
                throw new System.NotSupportedException("Flip stage is not supported on this tool");
            }
        }
    }
}
