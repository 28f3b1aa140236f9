/*
 * Describes an exterior exchange that is absent. IsAvailable always returns false and reading Hint
 * throws NotImplementedException, so callers need to check IsAvailable before touching Hint.
 */
using System;
using Rendario.Applications.SAL.Exceptions;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class ExteriorExchangeUnavailable : IExteriorExchange
    {
        public IHint Hint
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public bool IsAvailable
        {
            get
            {
                return false;
            }
        }
    }
}
