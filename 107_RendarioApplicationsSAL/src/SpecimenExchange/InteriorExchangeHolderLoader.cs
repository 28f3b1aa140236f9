/*
 * Interior exchange loader that exposes only an Initialize action, built once in the constructor
 * from the caller's start delegate; availability and hint come from IsAvailableWithHint.
 */
using Rendario.EventArgs;
using Rendario.Applications.SAL.Infrastructure;
using System;


namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class InteriorExchangeHolderLoader : IsAvailableWithHint, IInternalExchangeHolderLoader
    {
        #region Properties
        
        public IInitialize Initialize => initialize;

        #endregion

        #region Fields

        private readonly InteriorExchangeInitialize initialize;

        #endregion

        #region Constructors

        /// <summary>
        /// Create a new instance of the <see cref="InteriorExchangeHolderLoader"/> class.
        /// </summary>
        public InteriorExchangeHolderLoader(Action initialize)
        {
            // The field is readonly, so Initialize always returns this same action.
            this.initialize = new InteriorExchangeInitialize(initialize);
        }

        #endregion
    }
}
