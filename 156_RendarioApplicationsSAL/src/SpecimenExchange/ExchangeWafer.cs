namespace Rendario.Applications.SAL.SpecimenExchange
{
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Implements the exchange <see cref="IExchangeWafer" />
    /// </summary>
    internal class ExchangeWafer : ObjectModelObject, IExchangeWafer
    {
        /// <summary>
        /// Created once in the constructor and never reassigned afterwards.
        /// </summary>
        private IHint hint;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeWafer"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the object model class.</param>
        public ExchangeWafer(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Each action is bound to a child object model name under this wafer, for example
            // "Wafer1" gives "Wafer1.ExchangeHint".
            this.hint = SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".ExchangeHint");
            this.PrepareForTransferLoad = SalLogger.Create<PrepareForTransferLoad, IPrepareForTransferLoad>(sessionInfo, objectName + ".PrepareForTransferLoad");
            // The object name spells Unload with a lowercase l while the class is UnLoad; the
            // string must match the object model name, not the class name.
            this.PrepareForTransferUnLoad = SalLogger.Create<PrepareForTransferUnLoad, IPrepareForTransferUnLoad>(sessionInfo, objectName + ".PrepareForTransferUnload");
            this.TransferCompleteLoad = SalLogger.Create<TransferCompleteLoad, ITransferCompleteLoad>(sessionInfo, objectName + ".TransferCompleteLoad");
            // Same casing rule as PrepareForTransferUnload: the object model name ends in
            // "Unload".
            this.TransferCompleteUnLoad = SalLogger.Create<TransferCompleteUnLoad, ITransferCompleteUnLoad>(sessionInfo, objectName + ".TransferCompleteUnload");
        }
        
        /// <summary>
        /// Gets the exchange wafer hint action.
        /// </summary>
        public IHint Hint
        {
            get
            {
                return this.hint;
            }
        }

        #region Loadlock extras

        /// <summary>
        /// The prepare for transfer load action.
        /// </summary>
        /// <remarks>
        /// Prior to load a specimen system carries out several actions.  
        /// This action continues these action for one step and then returns control to the caller.
        /// When called multiple times, eventually all the prepare actions are carried out.
        /// This call and the TransferCompleteLoad are needed to support concurrent 
        /// transfer, camera alignment and position movement.
        /// </remarks>
        public IPrepareForTransferLoad PrepareForTransferLoad { get; private set; }

        /// <summary>
        /// The prepare for transfer unload action.
        /// </summary>
        /// <remarks>
        /// Prior to unload a specimen system carries out several actions.  
        /// This action continues these action for one step and then returns control to the caller. When called multiple times, eventually all the prepare actions are carried out.
        /// This call and the TransferCompleteUnLoad are needed to support concurrent transfer,
        /// camera alignment and position movement.
        /// </remarks>
        public IPrepareForTransferUnLoad PrepareForTransferUnLoad { get; private set; }

        /// <summary>
        /// The transfer complete load action.
        /// </summary>
        /// <remarks>
        /// When the system completed loading and there are no further load 
        /// requests a notification signal is sent to the client.
        /// This call informs the system that this load request has been processed.
        /// </remarks>
        public ITransferCompleteLoad TransferCompleteLoad { get; private set; }

        /// <summary>
        /// Gets the transfer complete unload action.
        /// </summary>
        /// <remarks>
        /// When the system completed unloading and there are no further 
        /// unload requests a notification signal is sent to the client.
        /// This call informs the system that this unload request has been processed.
        /// </remarks>
        public ITransferCompleteUnLoad TransferCompleteUnLoad { get; private set; }

        #endregion
    }

    /// <summary>
    /// Allows client to do a few parallel actions while transfer is in progress.
    /// </summary>
    public class PrepareForTransferLoad : ObjectModelAction, IPrepareForTransferLoad
    {
        #region constructro

        /// <summary>
        /// Initializes a new instance of the <see cref="PrepareForTransferLoad"/> class.
        /// </summary>
        /// <param name="sessionInfo">
        /// The session information.
        /// </param>
        /// <param name="objectName">
        /// Name of the object model class.
        /// </param>
        public PrepareForTransferLoad(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion
    }

    /// <summary>
    /// Allows client to do a few parallel actions while transfer is in progress.
    /// </summary>
    public class PrepareForTransferUnLoad : ObjectModelAction, IPrepareForTransferUnLoad
    {
        #region constructro

        /// <summary>
        /// Initializes a new instance of the <see cref="PrepareForTransferUnLoad"/> class.
        /// </summary>
        /// <param name="sessionInfo">
        /// The session information.
        /// </param>
        /// <param name="objectName">
        /// Name of the object model class.
        /// </param>
        public PrepareForTransferUnLoad(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion
    }

    /// <summary>
    /// Indicates client end of load.
    /// </summary>
    /// <remarks>
    /// A transfer complete is required for each of the actions.
    /// </remarks>
    public class TransferCompleteLoad : ObjectModelAction, ITransferCompleteLoad
    {
        #region constructro

        /// <summary>
        /// Initializes a new instance of the <see cref="TransferCompleteLoad"/> class.
        /// </summary>
        /// <param name="sessionInfo">
        /// The session information.
        /// </param>
        /// <param name="objectName">
        /// Name of the object model class.
        /// </param>
        public TransferCompleteLoad(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion
    }

    /// <summary>
    /// Indicates client end of unload.
    /// </summary>
    /// <remarks>
    /// A transfer complete is required for each of the actions.
    /// </remarks>
    public class TransferCompleteUnLoad : ObjectModelAction, ITransferCompleteUnLoad
    {
        #region constructro

        /// <summary>
        /// Initializes a new instance of the <see cref="TransferCompleteUnLoad"/> class.
        /// </summary>
        /// <param name="sessionInfo">
        /// The session information.
        /// </param>
        /// <param name="objectName">
        /// Name of the object model class.
        /// </param>
        public TransferCompleteUnLoad(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion
    }
}
