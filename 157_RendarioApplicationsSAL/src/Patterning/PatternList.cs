using Rendario.Applications.SAL;
using System;
using System.Collections;
using System.Collections.Generic;


namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Pattern collection guarded by locking on this instance for Add, RemoveAll and the enumerator;
    /// Count reads the list without taking that lock.
    /// </summary>
    internal class PatternList : IPatternList
    {
        List<IPattern> patterns = new List<IPattern>();

        public void Add(IPattern pattern)
        {
            try
            {
                lock (this)
                {
                    patterns.Add(pattern);
                }
            }
            catch (Exception ex)
            {
                // Any failure is wrapped, logged and rethrown so callers see only
                // SALPatterningException.
                SALPatterningException e = new SALPatterningException("Cannot add pattern to collection", ex);
                SalLogger.LogException(e);
                throw e;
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
                SALPatterningException e = new SALPatterningException("Cannot remove all patterns from pattern collection", ex);
                SalLogger.LogException(e);
                throw e;
            }
        }

        public int Count
        {
            get { return patterns.Count; }
        }

        /// <summary>
        /// The enumerator walks a copy taken under the lock, so adding or clearing during
        /// enumeration does not affect it.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            lock (this)
            {
                return new List<IPattern>(patterns).GetEnumerator();
            }
        }
    }
}
