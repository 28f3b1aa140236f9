/*
 * Records which stage, Local or Positioner, is active, starting from Local. SetActiveStage and the
 * ActiveStage setter apply the same check, so either path stores only those two values and throws
 * SALPositioningException for any other enum value.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    class ActiveStageWrapper : ObjectModelObject, IActiveStage
    {
        /// <summary>
        /// Read by the ActiveStage getter; it only ever holds Local or Positioner.
        /// </summary>
        private StageType stage;

        public ActiveStageWrapper(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            stage = StageType.Local;
        }

        public void SetActiveStage(StageType stageType, bool moveToCenter)
        {
            switch (stageType)
            {
                case StageType.Local:
                    stage = stageType;
                    break;
                case StageType.Positioner:
                    stage = stageType;
                    break;
                default:
                    // Thrown before any assignment, so an unrecognised value leaves the previous
                    // stage in place.
                    throw new SALPositioningException( "stage type was not recognized by the tool");
            }
        }

        public StageType ActiveStage
        {
            get
            {
                return stage;
            }
            set
            {
                switch (value)
                {
                    case StageType.Local:
                        stage = value;
                        break;
                    case StageType.Positioner:
                        stage = value;
                        break;
                    default:
                        throw new SALPositioningException( "stage type was not recognized by the tool");
                }
            }
        }
    }
}
