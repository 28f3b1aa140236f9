/*
 * Reports the holder list as unavailable. IsAvailable is false, and the indexer, the ID check, the
 * current holder and both enumerators throw NotImplementedException, so even a foreach over the
 * list throws.
 */
using System.Collections;
using System.Collections.Generic;
using Rendario.Applications.SAL.Exceptions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Setup;
using xTInstrument;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class HolderList : IHolderList
    {
        /// <summary>
        /// Both arguments are ignored.
        /// </summary>
        public HolderList(Infrastructure.ISessionInformation sessionInfo, string objectName)
        {
        }
        /// <summary>
        /// Implemented explicitly, so CurrentHolder is reachable only through an IHolderList
        /// reference.
        /// </summary>
        IHolder IHolderList.CurrentHolder
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }
        
        public bool IsHolderIdValid(int id)
        {
            throw new System.NotImplementedException();
        }
        /// <summary>
        /// Nothing in this class assigns HolderID, so it reads as null.
        /// </summary>
        public IHolderID HolderID { get; private set; }

        public IHolder this[int id]
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public IEnumerator<IHolder> GetEnumerator()
        {
            throw new System.NotImplementedException();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            throw new System.NotImplementedException();
        }
        
        public bool IsAvailable => false;
    }
}
