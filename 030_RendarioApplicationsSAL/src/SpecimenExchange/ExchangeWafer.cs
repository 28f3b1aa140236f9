/*
 * Groups the hint and the four load and unload transfer actions of a wafer exchange under one
 * object-model object. The constructor builds each child once through SalLogger.Create, naming it
 * by appending a fixed suffix to this object's name. The properties only hand back those
 * instances, and the private setters are assigned nowhere but the constructor.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class ExchangeWafer :  ObjectModelObject, IExchangeWafer
    {
        IHint hint;
        public ExchangeWafer(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            // Child paths come from the suffix strings, not the property names: for an objectName
            // of "Wafer" the hint is bound to "Wafer.ExchangeHint".
            hint = SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".ExchangeHint");
            PrepareForTransferLoad = SalLogger.Create<PrepareForTransferLoad, IPrepareForTransferLoad>(sessionInfo, objectName + ".PrepareForTransferLoad");
            // Both unload suffixes are spelled "Unload" with a lowercase l, unlike the UnLoad type
            // and property names, so renaming one does not change the other.
            PrepareForTransferUnLoad = SalLogger.Create<PrepareForTransferUnLoad, IPrepareForTransferUnLoad>(sessionInfo, objectName + ".PrepareForTransferUnload");
            TransferCompleteLoad = SalLogger.Create<TransferCompleteLoad, ITransferCompleteLoad>(sessionInfo, objectName + ".TransferCompleteLoad");
            TransferCompleteUnLoad = SalLogger.Create<TransferCompleteUnLoad, ITransferCompleteUnLoad>(sessionInfo, objectName + ".TransferCompleteUnload");
        }

        public IHint Hint
        {
            get
            {
                return hint;
            }
        }

        public IPrepareForTransferLoad PrepareForTransferLoad { get; private set; }

        public IPrepareForTransferUnLoad PrepareForTransferUnLoad { get; private set; }

        public ITransferCompleteLoad TransferCompleteLoad { get; private set; }

        public ITransferCompleteUnLoad TransferCompleteUnLoad { get; private set; }
    }
}
