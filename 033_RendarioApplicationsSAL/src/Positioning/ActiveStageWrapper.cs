/*
 * Exposes the instrument's active stage as a settable StageType, translating between SAL's
 * StageType and the instrument's enStageType in both directions. Reads go through the
 * IDBPositioningFlip interface of the object-model node. Writes first read the current stage
 * through that same interface and issue a synchronous flip through IDBPositioningFlip2 only when
 * the requested stage differs. Unlike ActiveStage, an unrecognized value in either direction
 * raises SALPositioningException instead of being folded into fixed-back.
 */
using SALXT = Rendario.XT.Gui.gen;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Imaging;
using Common;
using Rendario.Applications.SAL.RetractableDevices;
using Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    using XT = Rendario.XT.Instrument.gen;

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
                var xTStageType = this.GetOMObject<XT.IDBPositioningFlip>().GetActiveStage();
                switch(xTStageType)
                {
                    case XT.enStageType.eStageFixedBack:
                        {
                            return StageType.StageTypeFixedBack;
                        }
                    case XT.enStageType.eStageFlipped:
                        {
                            return StageType.StageTypeFlipped;
                        }
                    default:
                        {
                            throw new SALPositioningException("returned stage type was not recognized");
                        }
                }                
            }
            set
            {
                // The property setter always asks for the stage to be moved to center after a
                // flip; callers that must avoid that go through SetActiveStage directly.
                this.SetActiveStage(value, true);
            }
        }

        public void SetActiveStage(StageType stageType, bool moveToCenter)
        {
            var current = this.GetOMObject<XT.IDBPositioningFlip>().GetActiveStage();
            XT.enStageType xTStageType;            
            switch (stageType)
            {
                case StageType.StageTypeFixedBack:
                    {
                        xTStageType = XT.enStageType.eStageFixedBack;
                        break;
                    }
                case StageType.StageTypeFlipped:
                    {
                        xTStageType = XT.enStageType.eStageFlipped;
                        break;
                    }
                default:
                    {
                        throw new SALPositioningException("stage type was not recognized by the tool");
                    }
            }
            // Requesting the stage that is already active returns here, so no flip call reaches
            // the instrument and moveToCenter has no effect in that case.
            if (xTStageType == current)
            {
                return; // we don't need to flip stages
            }
            this.GetOMObject<XT.IDBPositioningFlip2>().SetActiveStageSynchronous(xTStageType, moveToCenter);
        }
    }
}
