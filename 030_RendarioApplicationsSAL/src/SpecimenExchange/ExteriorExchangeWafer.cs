/*
 * Bundles the object-model children of an exterior exchange: a hint, an initialize action, the
 * exchange state, holder presence on the arm and on the stage, and a holder inquiry. One set of
 * fields serves both IExternalExchangeHolderLoader and IExteriorExchange. Each child is created
 * once in the constructor from this object's name plus a fixed suffix. The getters return those
 * same instances unchanged.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class ExteriorExchangeWafer : ObjectModelObject, IExternalExchangeHolderLoader, IExteriorExchange
    {
        IHint hint;
        IInitialize omInitialize;
        IExternalExchangeState externalExchangeState;
        IHolderOnArm holderOnArm;
        IHolderOnStage holderOnStage;
        IHolderInquiry holderInquiry;
        public ExteriorExchangeWafer(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            // The hint is bound under ".StartableHint", so with objectName "Exterior" it binds
            // "Exterior.StartableHint", a path that does not follow the Hint property name.
            hint = SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".StartableHint");
            // Initialize is backed by ExternalInitialize, a plain ObjectModelAction, and is handed
            // out as IInitialize.
            omInitialize = SalLogger.Create<ExternalInitialize, IInitialize>(sessionInfo, objectName + ".Initialize");
            externalExchangeState = SalLogger.Create<ExternalExchangeState, IExternalExchangeState>(sessionInfo, objectName + ".ExchangeState");
            holderOnArm = SalLogger.Create<HolderOnArm, IHolderOnArm>(sessionInfo, objectName + ".HolderOnArm");
            holderOnStage = SalLogger.Create<HolderOnStage, IHolderOnStage>(sessionInfo, objectName + ".HolderOnStage");
            // The inquiry is bound under ".LoadCandidate", and HolderInquiry then builds its own
            // children beneath that path, e.g. "Exterior.LoadCandidate.CanHoldWafer".
            holderInquiry = SalLogger.Create<HolderInquiry, IHolderInquiry>(sessionInfo, objectName + ".LoadCandidate");
        }

        public IExternalExchangeState ExternalExchangeState
        {
            get
            {
                return externalExchangeState;
            }
        }
        public IHolderOnArm HolderOnArm
        {
            get
            {
                return holderOnArm;
            }
        }
        public IHolderOnStage HolderOnStage
        {
            get
            {
                return holderOnStage;
            }
        }
        public IInitialize Initialize
        {
            get
            {
                return omInitialize;
            }
        }
        public IHint Hint
        {
            get
            {
                return hint;
            }
        }

        public IHolderInquiry HolderInquiry { get { return holderInquiry; } }
    }
}
