namespace Rendario.Applications.SAL.Patterning
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
    /// This class is a thread safe wrapper for List with IPattern as objects.
    /// </summary>
    internal class PatternList : IPatternList
    {
        internal List<IPattern> patterns = new List<IPattern>();

        /// <summary>
        /// Adds a single pattern to pattern list.
        /// </summary>
        /// <param name="pattern">The pattern to be added.</param>
        public void Add(IPattern pattern)
        {
            try
            {
                // The lock is taken on the instance itself, so outside code that locks this object
                // will contend with these calls.
                lock (this)
                {
                    this.patterns.Add(pattern);
                }
            }
            catch (Exception e)
            {
                // Any failure is wrapped, logged, and then thrown again as a
                // SALPatterningException.
                var ne = new SALPatterningException("Cannot add pattern to collection", e);
                SalLogger.LogException(ne, "");
                throw ne;
            }
        }

        /// <summary>
        /// Removes and deletes all the patterns from the pattern list
        /// </summary>
        public void RemoveAll()
        {
            try
            {
                lock (this)
                {
                    this.patterns.Clear();
                }
            }
            catch (Exception e)
            {
                var ne = new SALPatterningException("Cannot remove all patterns from pattern collection", e);
                SalLogger.LogException(ne, "");
                throw ne;
            }
        }

	    public int Count
	    {
		    get { return this.patterns.Count; }
	    }

	    public IEnumerator GetEnumerator()
	    {
		    lock (this)
		    {
			    return new List<IPattern>(this.patterns).GetEnumerator();
		    }
	    }
    }
}
