/*
 * Reads the instrument's active-stage state control and reduces it to the two-valued StageType
 * used elsewhere in SAL. The control object is looked up once in the constructor and read fresh on
 * every property access, so the result reflects the instrument at the moment of the call.
 */
using SALXT = Rendario.XT.Gui.gen;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Imaging;
using Common;
using Rendario.Applications.SAL.RetractableDevices;
using Common.Quantities;
using Rendario.Applications.SAL.FineAlignment;
using Common.Metadata.MetadataQuantified;


namespace Rendario.Applications.SAL.Positioning
{        
    #region class ActiveStage

    internal class ActiveStage : ObjectModelObject
    {
        private readonly Rendario.XT.Instrument.gen.IActiveStageStateControl mActiveStageStateControl;

        public ActiveStage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.mActiveStageStateControl = this.GetOMObject<Rendario.XT.Instrument.gen.IActiveStageStateControl>();
        }

        public StageType ActiveStageState
        {            
            get
            {
                // Only the fixed-back and flipped states map directly; a stage that is moving,
                // unknown, or in any unlisted state is reported as fixed-back, so this getter
                // never throws for an odd value but callers cannot tell those cases apart.
                switch (this.mActiveStageStateControl.Value)
                {
                    case Rendario.XT.Instrument.gen.enActiveStageState.eActiveStageFixedBack:
                        return StageType.StageTypeFixedBack;
                    case Rendario.XT.Instrument.gen.enActiveStageState.eActiveStageFlipped:
                        return StageType.StageTypeFlipped;
                    case Rendario.XT.Instrument.gen.enActiveStageState.eActiveStageMoving:
                    case Rendario.XT.Instrument.gen.enActiveStageState.eActiveStageUnknown:
                    default:
                        return StageType.StageTypeFixedBack;
                }
            }            
        }
    }
    #endregion
}
