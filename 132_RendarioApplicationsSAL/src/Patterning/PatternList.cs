using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL.Patterning
{
	/// <summary>
	/// Holds client-side patterns; Add, RemoveAll and enumeration lock the instance, while Count
	/// reads without locking.
	/// </summary>
	class PatternList : IPatternList
	{
		private List<IPattern> patterns = new List<IPattern>();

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
				SALPatterningException salEx = new SALPatterningException("Cannot add pattern to collection", ex);
				Rendario.Applications.SAL.SalLogger.LogException(salEx);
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
				Rendario.Applications.SAL.SalLogger.LogException(salEx);
				throw salEx;
			}
		}

		public int Count
		{
			get
			{
				return patterns.Count;
			}
		}

		public IEnumerator GetEnumerator()
		{
			// The enumerator works on a copy taken under the lock, so a later Add does not affect it.
			lock (this)
			{
				return new List<IPattern>(patterns).GetEnumerator();
			}
		}
	}
}
