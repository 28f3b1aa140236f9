using System;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// This is an Enumeration Translator designed to allow the conversion from one Enumeration
    /// type to another easily. 
    /// </summary>
    public class EnumTranslator<TFrom, TTo>
        where TFrom : struct
        where TTo : struct
    {
        /// <summary>
        /// Constructor for the Enumeration Translator
        /// </summary>
        public EnumTranslator()
        {
            // Two dictionaries are kept in step, so the mapping must be one-to-one; lookups throw
            // KeyNotFoundException for values that were never added.
            forwardLookup = new Dictionary<TFrom, TTo>();
            reverseLookup = new Dictionary<TTo, TFrom>();
        }

        /// <summary>
        /// Converts the enumeration from one type to another using the forward lookup table.
        /// </summary>
        public virtual TTo Convert(TFrom value)
        {
            return forwardLookup[value];
        }

        /// <summary>
        /// Converts the enumeration back to the From Type.
        /// This is technically the reverse conversion
        /// </summary>
        public virtual TFrom Convert(TTo value)
        {
            return reverseLookup[value];
        }

        /// <summary>
        /// Adds the Forward and reverse lookups to this converter.
        /// </summary>
        public void Add(TFrom valueFrom, TTo valueTo)
        {
            // If the forward Add succeeds and the reverse Add then throws on a duplicate target,
            // the entry stays only in the forward table.
            forwardLookup.Add(valueFrom, valueTo);
            reverseLookup.Add(valueTo, valueFrom);
        }

        protected Dictionary<TFrom, TTo> forwardLookup;
        protected Dictionary<TTo, TFrom> reverseLookup;
    }
}
