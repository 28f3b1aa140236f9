/*
 * Holds a dictionary of gas duty cycles as percentages, keyed by string. SetValue replaces it
 * wholesale, GetValue returns it, and IsAvailable always reports true.
 */
using System.Collections.Generic;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.GasInjection;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class GasDutyCycles : IGasDutyCycles, IIsAvailable
    {
        private IDictionary<string, Percent> value;

        /// <summary>
        /// length only presizes the dictionary's capacity and does not limit how many entries it
        /// can hold.
        /// </summary>
        public GasDutyCycles(int length)
        {
            value = new Dictionary<string, Percent>(length);
        }

        public GasDutyCycles()
        {
            value = new Dictionary<string, Percent>();
        }

        public bool IsAvailable
        {
            get { return true; }
        }

        public IDictionary<string, Percent> GetValue()
        {
            return value;
        }

        public void SetValue(IDictionary<string, Percent> gasDutyCycles)
        {
            // Stores the caller's dictionary reference, so later changes the caller makes show
            // through GetValue.
            value = gasDutyCycles;
        }
    }
}
