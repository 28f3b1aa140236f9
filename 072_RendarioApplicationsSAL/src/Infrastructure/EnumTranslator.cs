using System;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Generic converter for enums.
    /// </summary>
    /// <typeparam name="TFrom">The enum type to convert from.</typeparam>
    /// <typeparam name="TTo">The enum type to convert to.</typeparam>
    public class EnumTranslator<TFrom, TTo> where TFrom : struct where TTo : struct
    {
        /// <summary>
        /// Both dictionaries have to stay in step; only Add should write to them.
        /// </summary>
        protected Dictionary<TFrom, TTo> forwardLookup;
        protected Dictionary<TTo, TFrom> reverseLookup;

        /// <summary>
        /// Create an enum translator with empty forward and reverse lookups.
        /// </summary>
        public EnumTranslator()
        {
            forwardLookup = new Dictionary<TFrom, TTo>();
            reverseLookup = new Dictionary<TTo, TFrom>();
        }

        /// <summary>
        /// Convert an enum value in from a type to a new value in an other type.
        /// </summary>
        /// <param name="value">TFrom enum value</param>
        /// <returns>TTo enum Value</returns>
        public virtual TTo Convert(TFrom value)
        {
            // This throws KeyNotFoundException for a value that has no entry; subclasses may turn
            // that into their own exception.
            return forwardLookup[value];
        }

        /// <summary>
        /// Convert an enum value in from a type to a new value in an other type.
        /// </summary>
        /// <param name="value">TTo enum value</param>
        /// <returns>TFrom enum Value</returns>
        public virtual TFrom Convert(TTo value)
        {
            return reverseLookup[value];
        }

        /// <summary>
        /// Add lookup to the translator
        /// </summary>
        /// <param name="valueFrom">TFrom enum value.</param>
        /// <param name="valueTo">TTo enum value.</param>
        public void Add(TFrom valueFrom, TTo valueTo)
        {
            // If the reverse Add throws on a duplicate target value, the forward entry has already
            // been added, and the two dictionaries no longer match.
            forwardLookup.Add(valueFrom, valueTo);
            reverseLookup.Add(valueTo, valueFrom);
        }
    }
}
