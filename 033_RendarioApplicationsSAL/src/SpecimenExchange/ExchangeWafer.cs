/*
 * Groups the object-model actions a wafer exchange device uses around a transfer. Construction
 * creates one hint and four transfer actions, each bound to the given object name plus its own
 * suffix. Callers then run the prepare action before a load or unload and the matching complete
 * action after it.
 */
namespace Rendario.Applications.SAL.SpecimenExchange
{
    using Rendario.Applications.SAL.Infrastructure;
    
    internal class ExchangeWafer : ObjectModelObject,
        IExchangeWafer
    {
        private readonly IHint hint;

        public ExchangeWafer(ISessionInformation sessionInfo,
            string objectName) : base(sessionInfo, objectName)
        {
            // The hint is bound to the path suffix ExchangeHint, and the Hint property below
            // returns this same instance.
            this.hint = SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".ExchangeHint");
            // Each action path is objectName plus a fixed suffix, so for objectName X the load
            // preparation binds to X.PrepareForTransferLoad.
            this.PrepareForTransferLoad = SalLogger.Create<PrepareForTransferLoad, IPrepareForTransferLoad>(sessionInfo, objectName + ".PrepareForTransferLoad");
            this.PrepareForTransferUnLoad = SalLogger.Create<PrepareForTransferUnLoad, IPrepareForTransferUnLoad>(sessionInfo, objectName + ".PrepareForTransferUnload");
            this.TransferCompleteLoad = SalLogger.Create<TransferCompleteLoad, ITransferCompleteLoad>(sessionInfo, objectName + ".TransferCompleteLoad");
            this.TransferCompleteUnLoad = SalLogger.Create<TransferCompleteUnLoad, ITransferCompleteUnLoad>(sessionInfo, objectName + ".TransferCompleteUnload");
        }

        public IHint Hint
        {
            get
            {
                return this.hint;
            }
        }

        /// <summary>
        /// These four properties are assigned only in the constructor, so each stays bound to one
        /// action for the object's lifetime.
        /// </summary>
        public IPrepareForTransferLoad PrepareForTransferLoad { get; private set; }

        public IPrepareForTransferUnLoad PrepareForTransferUnLoad { get; private set; }
        
        public ITransferCompleteLoad TransferCompleteLoad { get; private set; }

        public ITransferCompleteUnLoad TransferCompleteUnLoad { get; private set; }
    }
}
