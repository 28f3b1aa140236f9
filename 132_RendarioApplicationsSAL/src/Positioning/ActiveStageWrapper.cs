/*
 * Translates the active stage between the xT enStageType values and the SAL StageType. Reads and
 * changes go straight to the IDBPositioningFlip object-model object. The getter converts what the
 * instrument reports. The setter and SetActiveStage convert the other way, and skip the
 * object-model call when the stage is already the requested one.
 */
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Positioning
{
    internal class ActiveStageWrapper : ObjectModelObject, IActiveStage
    {
        public ActiveStageWrapper(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            
        }

        #region IActiveStage Members

        public StageType ActiveStage
        {
            get
            {
                // Every read queries the object model again, so the result always reflects the
                // instrument's current stage.
                enStageType xtType = this.GetOMObject<IDBPositioningFlip>().GetActiveStage();
                switch (xtType)
                {
                    case enStageType.remsFT_Pole:
                        return StageType.pole;
                    case enStageType.remsFT_Side:
                        return StageType.side;
                    // Only pole and side are mapped; any other reported value ends in
                    // SALPositioningException.
                    default:
                        throw new SALPositioningException("returned stage type was not recognized");
                }
            }

            set
            {
                // Assigning the property always asks for a move to center when a switch actually
                // happens.
                this.SetActiveStage(value, true);
            }
        }

        /// <summary>
        /// Reads the current stage first, then converts the argument. An unknown StageType throws
        /// before any change is made. When the stage already matches, the object model is not
        /// called, so moveToCenter has no effect in that case.
        /// </summary>
        public void SetActiveStage(StageType stageType, bool moveToCenter)
        {
            //Get current Stage. MmStageFunctonalities cannot refresh untill stage is center
            var currentStage = this.GetOMObject<IDBPositioningFlip>().GetActiveStage();

            enStageType stageCaller;
            //Convert parameter to type MmStageFunctionalities.enStageType
            switch (stageType)
            {
                case StageType.pole:
                    stageCaller = enStageType.remsFT_Pole;
                    break;
                case StageType.side:
                    stageCaller = enStageType.remsFT_Side;
                    break;
                default:
                    throw new SALPositioningException("stage type was not recognized by the tool");
            }

            //If currentStage is already the one needed, then no further actions should be taken
            if (stageCaller == currentStage)
            {
                return;
            }

            //if currentStage is not the one needed, calls OM function
            this.GetOMObject<IDBPositioningFlip>().SetActiveStage(stageCaller, moveToCenter);
        }

        #endregion
    }
}
