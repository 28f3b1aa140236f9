using System.Collections;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using static Rendario.Applications.SAL.SalLogger;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// List of all available specimen holders.
    /// </summary>
    internal class WaferHolderList : ObjectModelObject, IHolderList
    {
        /// <summary>
        /// holderID is replaced through the HolderID setter, which changes the ID source
        /// CurrentHolder reads.
        /// </summary>
        private IHolderUserName holderUserName;
        private IHolderID holderID;
        private ISessionInformation savedSessionInfo;
        private IMultiSampleHolder2 currentHolder = null;

        private string holderIdOmName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.HolderID";
        private string holderNameOmName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.HolderUserName";

        public WaferHolderList(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {
            savedSessionInfo = sessionInfo;
            holderUserName = Create<HolderUserName, IHolderUserName>(sessionInfo, holderNameOmName);
            holderID = Create<HolderID, IHolderID>(sessionInfo, holderIdOmName);
        }
        #region IHolderList Members
        /// <summary>
        /// Gets or sets the holder specific holder_ ID.
        /// </summary>
        /// <value>The holder_ ID.</value>
        public IHolderID HolderID
        {
            get { return holderID; }
            set { if (!IsAvailable) { throw new SALException(@"Holder OM is not available"); } else { holderID = value; } }
        }

        /// <summary>
        /// Gets the current holder.
        /// </summary>
        /// <value>The current holder.</value>
        public IHolder CurrentHolder
        {
            get
            {
                if (!IsAvailable) { throw new SALException(@"Holder OM is not available"); }
                // A negative ID creates no new holder, so null is returned.
                currentHolder = null;
                if (holderID.ActualValue >= 0)
                {
                    // Only try to reconstruct a holder if its ID is >= 0. NOTE: IDs are NOT persistent!
                    currentHolder = Create<MultiSampleHolder, IMultiSampleHolder2>(savedSessionInfo, OmHolderConfig, holderID.ActualValue);
                }
                if (currentHolder != null) { return currentHolder; } 
                else
                {
                    // Logs and returns null instead of throwing; callers must handle a null
                    // holder.
                    SalLogger.Log("Could not find current holder.");
                    return null;
                }
            }
        }

        /// <summary>
        /// Determines whether the specified id is valid.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        /// 	<c>true</c> if the specified id  is valid; otherwise, <c>false</c>.
        /// </returns>
        public bool IsHolderIdValid(int id)
        {
            if (!IsAvailable) { throw new SALException(@"Holder OM is not available"); }
            return OmHolderConfig.get_IsHolderIDValid(id);
        }


        /// <summary>
        /// Gets the <see cref="IHolder"/> with the specified id.
        /// </summary>
        /// <value></value>
        public IHolder this[int id]
        {
            get {
                if (!IsAvailable) { throw new SALException(@"Holder OM is not available"); }
                // Unlike CurrentHolder, an invalid ID throws IndexOutOfRangeException rather than
                // returning null.
                if (OmHolderConfig.get_IsHolderIDValid(id))
                {
                    return Create<MultiSampleHolder, IMultiSampleHolder2>(savedSessionInfo, OmHolderConfig, id);
                }
                else
                {
                    throw new System.IndexOutOfRangeException($@"Holder ID {id} is invalid.");
                }
                
            }
        }

        #endregion
        #region IEnumerable<Holder> Members

        /// <summary>
        /// Every call creates a fresh enumerator over IDs 1 to 32 that asks the holder
        /// configuration which are valid.
        /// </summary>
        public IEnumerator<IHolder> GetEnumerator()
        {
            if (!IsAvailable) { throw new SALException(@"Holder OM is not available"); }
            return new HolderEnumerator(savedSessionInfo, OmHolderConfig);
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            if (!IsAvailable) { throw new SALException(@"Holder OM is not available"); }
            return new HolderEnumerator(savedSessionInfo, OmHolderConfig);
        }

        #endregion
        #region Private Members

        /// <summary>
        /// Gets the instrument interface holder enumerator.
        /// </summary>
        /// <value>The om holder config_.</value>
        private Rendario.XT.Instrument.gen.IHolderConfig OmHolderConfig { get { return GetOMObject<Rendario.XT.Instrument.gen.IHolderConfig>(); } }
        #endregion
    }
}
