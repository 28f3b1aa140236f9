using System.Collections.Generic;
using System.Collections;

using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	/// <summary>
	/// Walks the holder IDs the configuration accepts and builds a new holder object on each read
	/// of Current.
	/// </summary>
	public class HolderEnumerator : IEnumerator<IHolder>
	{
		Rendario.XT.Instrument.gen.IHolderConfig omHolderConfig;
		ISessionInformation sessioninfo;

		// note that this range is for users only, even though the holder config can return info
		// for indexes greater than 31
		const int IdEnd = 31;
		const int IdStart = 0;
		int idIndex = IdStart - 1;

		internal HolderEnumerator(ISessionInformation sessionInfo, Rendario.XT.Instrument.gen.IHolderConfig omHolderConfig)
		{
			this.omHolderConfig = omHolderConfig;
			sessioninfo = sessionInfo;
		}

		#region IEnumerator<IHolder> Members

		public IHolder Current
		{
			get { return GetCurrent(); }
		}

		#endregion

		#region IEnumerator Members

		public void Dispose()
		{
			// Nothing to do
		}

		object System.Collections.IEnumerator.Current
		{
			get { return GetCurrent(); }
		}

		public bool MoveNext()
		{
			// idIndex is raised before it is tested, so IDs IdStart to IdEnd are visited.
			while (idIndex < IdEnd)
			{
				idIndex++;
				if (omHolderConfig.IsHolderIDValid(idIndex))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// IdStart - 1 is the same starting point as a fresh enumerator, because the first
		/// MoveNext moves to IdStart.
		/// </summary>
		public void Reset()
		{
			idIndex = IdStart - 1;
		}

		#endregion

		private IHolder GetCurrent()
		{
			return SalLogger.Create<MultiSampleHolder, IHolder>(sessioninfo, omHolderConfig, idIndex);
		}
	}
}
