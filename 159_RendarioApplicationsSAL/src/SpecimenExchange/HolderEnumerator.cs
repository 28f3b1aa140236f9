using System.Collections;
using System.Collections.Generic;
using static Rendario.Applications.SAL.SalLogger;


namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// Enumerator for holders.
    /// </summary>
    public class HolderEnumerator : IEnumerator<IHolder>
    {
        #region Constants
        /// <summary>
        /// Holder ID end.
        /// </summary>
        const int IdEnd = 31;

        /// <summary>
        /// Holder ID start.
        /// </summary>
        const int IdStart = 0;
        #endregion
        #region Construction
        /// <summary>
        /// The enumerator starts at index IdStart - 1, before the first ID it tests.
        /// </summary>
        internal HolderEnumerator(Rendario.Applications.SAL.Infrastructure.ISessionInformation sessionInfo, Rendario.XT.Instrument.gen.IHolderConfig omHolderConfig)
        {
            this.omHolderConfig = omHolderConfig;
            this.sessioninfo = sessionInfo;
        }
        #endregion

        #region Public Interface

        public IHolder Current
        {
            get { return GetCurrent(); }
        }
        #endregion

        private Rendario.XT.Instrument.gen.IHolderConfig omHolderConfig;
        private Rendario.Applications.SAL.Infrastructure.ISessionInformation sessioninfo;
        int idIndex = IdStart - 1;

        #region IEnumerator<Holder> Members

        public void Dispose() { }

        #endregion

        #region IEnumerator Members

        /// <summary>
        /// Gets the current.
        /// </summary>
        /// <value></value>
        object IEnumerator.Current
        {
            get { return GetCurrent(); }
        }

        /// <summary>
        /// Moves the next.
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            // Increments before testing, starting from IdStart - 1, so IDs IdStart to IdEnd are
            // checked and MoveNext returns false once index reaches IdEnd.
            while (idIndex < IdEnd)
            {
                idIndex++;
                if (omHolderConfig.get_IsHolderIDValid(idIndex))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            // Back to IdStart - 1 so the next MoveNext starts again at IdStart.
            idIndex = IdStart - 1;
        }

        #endregion

        #region private
        /// <summary>
        /// Gets the current.
        /// </summary>
        /// <returns></returns>
        private IHolder GetCurrent()
        {
            // Builds a new holder on every read of Current; reading Current before MoveNext uses
            // ID IdStart - 1.
            return Create<MultiSampleHolder, IHolder>(sessioninfo, omHolderConfig, idIndex);
        }

        #endregion
    }
}
