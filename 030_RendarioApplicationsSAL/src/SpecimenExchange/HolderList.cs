/*
 * Holder list that reports itself unavailable. IsAvailable returns false, while the indexer,
 * CurrentHolder, IsHolderIdValid and both enumerators throw NotImplementedException. CurrentHolder
 * and the non-generic enumerator are explicit interface members, reachable only through
 * IHolderList or IEnumerable references. The constructor keeps nothing.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Collections;
using System.Collections.Generic;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class HolderList : IHolderList
    {
        public HolderList(ISessionInformation sessionInfo, string objectName)
        {

        }

        IHolder IHolderList.CurrentHolder
        {
            get { throw new System.NotImplementedException(); }
        }

        public bool IsHolderIdValid(int id)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// No member of this class assigns HolderID, so it stays at its default of null.
        /// </summary>
        public IHolderID HolderID { get; private set; }

        public IHolder this[int id]
        {
            get { throw new System.NotImplementedException(); }
        }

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
            get
            {
                return false;
            }
        }
    }
}
