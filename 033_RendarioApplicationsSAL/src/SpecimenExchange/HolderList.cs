namespace Rendario.Applications.SAL.SpecimenExchange
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Holder managed by this platform
    /// </summary>
    internal class HolderList : IHolderList
    {
        /// <summary>
        /// Constructs an instance of the HolderList class.
        /// </summary>
        /// <param name="sessionInfo">SessionInformation</param>
        /// <param name="objectName">string</param>
        public HolderList(ISessionInformation sessionInfo,
                          string objectName)
        {
        }

        /// <summary>
        /// Every member except IsAvailable and HolderID throws NotImplementedException; callers
        /// must test IsAvailable, which is always false, first.
        /// </summary>
        IHolder IHolderList.CurrentHolder 
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Is the holder index valid
        /// Each holder supported must have a unique number that identifies the holder.
        /// </summary>
        /// <param name="id">Index of the holder</param>
        /// <returns>True if the holder index is valid</returns>
        public bool IsHolderIdValid(int id)
        {
            // Throws for any id rather than returning false.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the holder ID
        /// </summary>
        /// <remarks>for readonly operation</remarks>
        public IHolderID HolderID { get; private set; }

        /// <summary>
        /// Gets the holder with the given ID.
        /// </summary>
        /// <param name="id">of the holder</param>
        public IHolder this[int id]
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Enumeration throws, so even a foreach over this list fails instead of yielding nothing.
        /// </summary>
        public IEnumerator<IHolder> GetEnumerator()
        {
            throw new NotImplementedException();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Always false on this platform.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return false;
            }
        }
    }
}
