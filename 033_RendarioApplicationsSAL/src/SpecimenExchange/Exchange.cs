namespace Rendario.Applications.SAL.SpecimenExchange
{
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Action run before a load from the loadlock chamber; it adds nothing to ObjectModelAction
    /// beyond its distinct type and object model path.
    /// </summary>
    public class PrepareForTransferLoad : ObjectModelAction, IPrepareForTransferLoad
    {
        public PrepareForTransferLoad(ISessionInformation sessionInfo,
            string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Represents the specific process flow prior to performing an unload to the
    /// loadlock chamber.
    /// </summary>
    public class PrepareForTransferUnLoad : ObjectModelAction, IPrepareForTransferUnLoad
    {
        /// <summary>
        /// Only the path given by the caller binds this to the instrument; the class carries no
        /// logic of its own.
        /// </summary>
        public PrepareForTransferUnLoad(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Represents the steps following a load from the loadlock chamber to the electron microscope.
    /// Will perform cleanup tasks and return device to normal state.
    /// </summary>
    public class TransferCompleteLoad : ObjectModelAction, ITransferCompleteLoad
    {
        /// <summary>
        /// Constructed by ExchangeWafer with the ".TransferCompleteLoad" suffix.
        /// </summary>
        public TransferCompleteLoad(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Represents the steps following a unload from the electron microscope to the loadlock chamber.
    /// Will perform cleanup tasks and return device to normal state.
    /// </summary>
    public class TransferCompleteUnLoad : ObjectModelAction, ITransferCompleteUnLoad
    {
        /// <summary>
        /// Constructed by ExchangeWafer with the ".TransferCompleteUnload" suffix, lower-case l.
        /// </summary>
        public TransferCompleteUnLoad(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }
}
