using System.Collections;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    using System;
    using System.Windows.Forms;
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Implements the service interface <see cref="IHolderList" />.
    /// </summary>
    internal class HolderList : IHolderList
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HolderList" /> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the object model class.</param>
        public HolderList(ISessionInformation sessionInfo, string objectName)
        {
        }

        /// <summary>
        /// Gets the current holder.
        /// </summary>
        
        IHolder IHolderList.CurrentHolder => throw  new NotImplementedException();

        /// <summary>
        /// Gets a value indicating whether a certain holder id is valid. This is relevant 
        /// if the instrument supports different holders, e.g. atomic scale or big wafer (12 inch).
        /// 
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        /// A value indicating whether this instance is holder id valid.
        /// </returns>
        public bool IsHolderIdValid(int id)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Gets the holder ID.
        /// </summary>
        public IHolderID HolderID { get; private set; }

        /// <summary>
        /// Gets the IHolder at the given index.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        /// The IHolder at passed index.
        /// </returns>
        public IHolder this[int id] => throw new System.NotImplementedException();

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// An enumerator that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<IHolder> GetEnumerator()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="T:System.Collections.IEnumerator" /> object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            throw  new NotImplementedException();
        }

        /// <summary>
        /// Gets a value indicating whether this instance is available.
        /// </summary>
        public bool IsAvailable => false;
    }
}
