/*
 * Holds user-built patterns in memory in insertion order. Add and RemoveAll lock on the instance,
 * and any exception they hit is logged through SalLogger and rethrown as SALPatterningException.
 * Enumeration works on a snapshot copied under the lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Patterning
{
    class PatternList : IPatternList
    {
        private List<IPattern> patterns = new List<IPattern>();

        public void Add(IPattern pattern)
        {
            try
            {
                lock (this)
                {
                    // Duplicates and null are not checked, so the same pattern can be added twice.
                    patterns.Add(pattern);
                }
            }
            catch (Exception ex)
            {
                SALPatterningException salEx = new SALPatterningException("Cannot add pattern to collection", ex);
                SalLogger.LogException(salEx, "");

                throw salEx;
            }
        }

        public void RemoveAll()
        {
            try
            {
                lock (this)
                {
                    patterns.Clear();
                }

            }
            catch (Exception ex)
            {
                SALPatterningException salEx = new SALPatterningException("Cannot remove all patterns from pattern collection", ex);
                SalLogger.LogException(salEx, "");

                throw salEx;
            }
        }

        public Int32 Count
        {
            get
            {
                // Read without taking the lock, so it may not match a snapshot taken at the same
                // time by GetEnumerator.
                return patterns.Count;
            }
        }

        public IEnumerator GetEnumerator()
        {
            // Returns an enumerator over a copy taken under the lock, so later changes to the
            // list do not affect the enumeration.
            lock (this)
            {
                return new List<IPattern>(patterns).GetEnumerator();
            }
        }
    }
}
