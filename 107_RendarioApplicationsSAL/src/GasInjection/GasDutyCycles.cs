/*
 * Holds a dictionary of Percent values keyed by string and always reports itself available.
 * SetValue stores the given dictionary reference itself, so the caller and later GetValue calls
 * share one instance.
 */
using System.Collections.Generic;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.GasInjection
{
    class GasDutyCycles : IGasDutyCycles
    {
        /// <summary>
        /// The length only sets the starting capacity of the empty dictionary; it does not limit
        /// how many entries can be added.
        /// </summary>
        public GasDutyCycles(int length)
        {
            this.value = new Dictionary<string, Percent>(length);
        }

        private IDictionary<string, Percent> value;

        public bool IsAvailable
        {
            get
            {
                return true;
            }
        }

        public IDictionary<string, Percent> GetValue()
        {
            return this.value;
        }

        public void SetValue(IDictionary<string, Percent> gasDutyCycles)
        {
            this.value = gasDutyCycles;
        }
    }
}
