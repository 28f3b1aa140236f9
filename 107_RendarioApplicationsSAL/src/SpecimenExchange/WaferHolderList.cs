/*
 * Keeps a fixed list of MultiSampleHolder objects and picks the current one by matching each
 * holder's ID against a CurrentHolderID that starts at 25. Lookups through CurrentHolder or the ID
 * indexer filter the list with LINQ and demand exactly one match. HolderID can be replaced as a
 * whole or have its ActualValue changed. Both affect the next CurrentHolder read, since no result
 * is cached.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    internal class WaferHolderList : IsAvailableDefault,IHolderList
    {
        /// <summary>
        /// The caller's list is stored by reference, not copied, so later changes to that list show
        /// up here.
        /// </summary>
        private List<MultiSampleHolder> holders;
        private const int IdEnd = 31;
        private const int IdStart = 1;
        private IHolderID currentHolderID;

        public WaferHolderList(List<MultiSampleHolder> holders)
        {
            // Null and empty lists are rejected, so every lookup runs against at least one holder.
            if (holders == null)
            {
                throw new ArgumentNullException("holders must no be null");
            }

            if (holders.Count == 0)
            {
                throw new InvalidOperationException("At least one  holder must be supplied");
            }

            this.holders = holders;

            // Starts at 25 whatever holders were given. A list with no holder of ID 25 makes
            // CurrentHolder throw until HolderID changes.
            this.currentHolderID = new CurrentHolderID(25);
        }

        public IHolder CurrentHolder
        {
            get
            {
                IEnumerable<MultiSampleHolder> list = this.holders.Where(h => h.ID == this.currentHolderID.ActualValue);

                // Each Count() call runs the filter again. Duplicate IDs throw
                // InvalidOperationException, and no match throws IndexOutOfRangeException, for
                // example ID 3 against holders 1, 2, 4 and 25.
                if (list.Count() == 1)
                {
                    return list.First();
                }
                else if (list.Count() > 1)
                {
                    throw new InvalidOperationException(string.Format("More than one holder found with ID: {0}", currentHolderID.ActualValue));
                }
                else
                {
                    throw new IndexOutOfRangeException(string.Format("Holder ID {0} is invalid.", currentHolderID.ActualValue));
                }
            }
        }

        /// <summary>
        /// True for one or more matches, so a duplicated ID counts as valid here, even though
        /// CurrentHolder and the indexer throw on it.
        /// </summary>
        public bool IsHolderIdValid(int id)
        {
            return this.holders.Where(h => h.ID == id).Count() >= 1;
        }

        public IHolderID HolderID
        {
            get
            {
                return this.currentHolderID;
            }

            // Replacing the object leaves handlers attached to the old one's ActualValueChanged
            // behind, so they no longer hear about the ID in use.
            set
            {
                this.currentHolderID = value;
            }
        }

        /// <summary>
        /// Looks up by holder ID, not by position. With holders 1, 2, 4 and 25, this[4] returns the
        /// third holder and this[3] throws.
        /// </summary>
        public IHolder this[int id]
        {
            get
            {
                IEnumerable<MultiSampleHolder> list = this.holders.Where(h => h.ID == id);

                if (list.Count() == 1)
                {
                    return list.First();
                }
                else if (list.Count() > 1)
                {
                    throw new InvalidOperationException(string.Format("More than one holder found with ID: {0}", id));
                }
                else
                {
                    throw new IndexOutOfRangeException(string.Format("Holder ID {0} is invalid.", id));
                }
            }
        }

        /// <summary>
        /// Enumerates the holders in the order given to the constructor.
        /// </summary>
        public IEnumerator<IHolder> GetEnumerator()
        {
            return this.holders.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.holders.GetEnumerator();
        }
    }

    /// <summary>
    /// Holds an int holder ID and raises ActualValueChanged on every set, even when the new value
    /// equals the old one.
    /// </summary>
    internal class CurrentHolderID : IHolderID
    {
        int HolderIDActualValue;

        public CurrentHolderID(int initialID)
        {
            this.HolderIDActualValue = initialID;
        }

        public int ActualValue
        {
            get
            {
                return this.HolderIDActualValue;
            }

            set
            {
                this.HolderIDActualValue = value;

                EventHandler<EventArgs<int>> handler = this.actualValueChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs<int>(this.HolderIDActualValue));
                }
            }
        }

        /// <summary>
        /// This public event is the backing store. ActualValueChanged forwards add and remove to
        /// it, so handlers attached under either name share one invocation list.
        /// </summary>
        public event EventHandler<EventArgs<int>> actualValueChanged;
        public event EventHandler<EventArgs<int>> ActualValueChanged
        {
            add { this.actualValueChanged += value; }

            remove { this.actualValueChanged -= value; }
        }

        public bool IsAvailable
        {
            get { return true; }
        }
    }
}
