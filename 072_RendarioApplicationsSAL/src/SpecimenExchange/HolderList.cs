/*
 * Holder list that reports itself unavailable. CurrentHolder, the indexer, IsHolderIdValid and
 * both GetEnumerator methods all throw NotImplementedException, so even a foreach over the list
 * throws. The constructor stores nothing.
 */
#region

using System.Collections;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using ObjectFactory = Rendario.Applications.SAL.Infrastructure.ObjectFactory;

#endregion

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class HolderList :
    IHolderList
	{
		#region Construction / Destruction

		public HolderList(ISessionInformation sessionInfo, string objectName)
		{
		}

		#endregion

		#region IHolderList Members

		IHolder IHolderList.CurrentHolder => throw new System.NotImplementedException();
    public bool IsHolderIdValid(int id)
    {
      throw new System.NotImplementedException();
    }
		/// <summary>
		/// The private setter is not called anywhere in the class, so HolderID stays null.
		/// </summary>
		public IHolderID HolderID { get; private set; }

    public IHolder this[int id] => throw new System.NotImplementedException();

    #endregion IHolderList Members

    #region IEnumerable Members

    /// <summary>
    /// LINQ calls and foreach start here, so they throw as well.
    /// </summary>
    public IEnumerator<IHolder> GetEnumerator()
    {
      throw new System.NotImplementedException();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      throw new System.NotImplementedException();
    }

    public bool IsAvailable
    {
      get { return false; }
    }

    #endregion IEnumerable Members

	}
}
