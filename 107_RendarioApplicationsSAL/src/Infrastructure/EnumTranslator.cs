/*
 * Keeps a two-way mapping between two value types; Add fills both directions and the two Convert
 * overloads read them.
 */
using System;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class EnumTranslator<TFrom, TTo>
        where TFrom : struct where TTo : struct
    {
        protected Dictionary<TFrom, TTo> forwardLookup;
        protected Dictionary<TTo, TFrom> reverseLookup;

        public EnumTranslator()
        {
            forwardLookup = new Dictionary<TFrom, TTo>();
            reverseLookup = new Dictionary<TTo, TFrom>();
        }

        /// <summary>
        /// An unknown value throws KeyNotFoundException.
        /// </summary>
        public virtual TTo Convert(TFrom value)
        {
            return forwardLookup[value];
        }

        public virtual TFrom Convert(TTo value)
        {
            return reverseLookup[value];
        }

        /// <summary>
        /// A duplicate in either direction makes Dictionary.Add throw. A duplicate target value
        /// throws only after the forward entry was stored.
        /// </summary>
        public void Add(TFrom valueFrom, TTo valueTo)
        {
            forwardLookup.Add(valueFrom, valueTo);
            reverseLookup.Add(valueTo, valueFrom);
        }
    }
}
