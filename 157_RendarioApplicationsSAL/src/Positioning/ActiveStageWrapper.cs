/*
 * Translates between the public StageType and the object model's enStageType, and reads or
 * switches the active stage through the IDBPositioningFlip interface of the wrapped object. The
 * getter converts the current stage. The setter and SetActiveStage convert the requested type,
 * compare it with the current stage and call the object model only when the stage actually
 * changes. A value with no mapping, in either direction, raises SALPositioningException.
 */
namespace Rendario.Applications.SAL.Positioning
{
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.XT.Instrument.gen;

    internal class ActiveStageWrapper : ObjectModelObject, IActiveStage
    {
        public ActiveStageWrapper(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public StageType ActiveStage
        {
            get
            {
                enStageType stage = this.GetOMObject<IDBPositioningFlip>().GetActiveStage();
                switch (stage)
                {
                    case enStageType.enStageTypeStandard:
                        return StageType.Standard;
                    case enStageType.enStageTypeNanoEx:
                        return StageType.NanoEx;
                    default:
                        throw new SALPositioningException("returned stage type was not recognized");
                }

            }
            set 
            {
                // Assigning the property always requests a move to the center after the switch;
                // call SetActiveStage directly to switch without moving.
                SetActiveStage(value, true);
            }
        }

        public void SetActiveStage(StageType stageType, bool moveToCenter)
        {
            enStageType oldStage = this.GetOMObject<IDBPositioningFlip>().GetActiveStage();
            enStageType newStage;
            switch (stageType)
            {
                case StageType.Standard:
                    newStage = enStageType.enStageTypeStandard;
                    break;
                case StageType.NanoEx:
                    newStage = enStageType.enStageTypeNanoEx;
                    break;
                default:
                    throw new SALPositioningException("stage type was not recognized by the tool");
            }

            // Returning early also drops moveToCenter, so asking for the stage that is already
            // active never moves anything.
            if (newStage == oldStage)
            {
                return;
            }

            this.GetOMObject<IDBPositioningFlip>().SetActiveStage(newStage, moveToCenter);
        }        
    }
}
