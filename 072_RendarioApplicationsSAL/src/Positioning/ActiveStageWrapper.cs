/*
 * Translates between the SAL StageType and the platform's enStageType through the flip positioning
 * object. The ActiveStage getter asks IDBPositioningFlip for the active stage on every read and
 * maps it; the setter delegates to SetActiveStage with moveToCenter set to true. SetActiveStage
 * reads the current platform stage first, maps the requested type, and calls the platform only
 * when the two differ.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using RendarioXTCG = Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Positioning
{
    class ActiveStageWrapper : ObjectModelObject, IActiveStage
    {
        #region Constructor & Destructor

        public ActiveStageWrapper(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion // Constructor & Destructor

        #region Implementation of Active Stage

        public StageType ActiveStage
        {
            get 
            {
                // No value is cached: each read is a fresh platform call.
                enStageType enStage = GetOMObject<IDBPositioningFlip>().GetActiveStage();
                switch(enStage)
                {
                    case enStageType.SmartStage: { return StageType.SmartStage; }
                    case enStageType.VisionStage: { return StageType.VisionStage; }
                    default:
                        {
                            // Any platform value other than SmartStage or VisionStage is reported
                            // as a SALPositioningException instead of being mapped to a default
                            // stage.
                            throw new SALPositioningException("returned stage type was not recognized");
                        }
                }
            }
            set
            {
                // Assigning the property always asks the platform to recentre when a switch
                // actually happens.
                SetActiveStage(value, true);
            }
        }
        
        public void SetActiveStage(StageType stageType, bool moveToCenter)
        {
            // The current stage is read before the requested type is mapped, so this platform call
            // happens even when the request is rejected below.
            enStageType currentXTStage = GetOMObject<IDBPositioningFlip>().GetActiveStage();

            enStageType xtStage;
            switch (stageType)
            {
                case StageType.SmartStage:
                    {
                        xtStage = enStageType.SmartStage;
                        break;
                    }
                case StageType.VisionStage:
                    {
                        xtStage = enStageType.VisionStage;
                        break;
                    }
                default:
                    {
                        throw new SALPositioningException("stage type was not recognized by the tool");
                    }
            }

            // Requesting the stage that is already active does nothing, and moveToCenter is
            // ignored in that case. For example, SetActiveStage(SmartStage, true) while SmartStage
            // is active does not recentre.
            if (xtStage == currentXTStage)
            {
                return;
            }
            
            GetOMObject<IDBPositioningFlip>().SetActiveStage(xtStage, moveToCenter);
        }
        #endregion Implementation of Active Stage
    }
}
