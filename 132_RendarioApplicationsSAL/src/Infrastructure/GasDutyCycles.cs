/*
 * Holds gas duty cycles as percent quantities keyed by string, in one replaceable dictionary. The
 * object always reports itself as available.
 */
using Rendario.Applications.SAL.GasInjection;
using System.Collections.Generic;
using Quantity = Rendario.Common.Quantities.Percent;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class GasDutyCycles : IGasDutyCycles, IIsAvailable
    {
        /// <summary>
        /// length is passed to the dictionary as its initial capacity only; it does not limit how
        /// many entries it can hold.
        /// </summary>
        public GasDutyCycles(int length)
        {
            value = new Dictionary<string, Quantity>(length);
        }

        public GasDutyCycles()
        {
            value = new Dictionary<string, Quantity>();
        }

        public bool IsAvailable
        {
            get { return true; }
        }

        public IDictionary<string, Quantity> GetValue()
        {
            // Returns the stored dictionary itself, so changes made by the caller show up in later
            // reads.
            return value;
        }

        public void SetValue(IDictionary<string, Quantity> gasDutyCycles)
        {
            // Keeps the caller's dictionary instance as it is, so the caller's later edits are
            // seen here too.
            value = gasDutyCycles;
        }

        private IDictionary<string, Quantity> value;
    }
}
