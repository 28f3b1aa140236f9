namespace Rendario.Applications.SAL.SpecimenExchange
{
    using System.Collections.Generic;
    using System.Collections;
    using Rendario.XT.Instrument.gen;
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Sample Enumerator
    /// </summary>
    public class SampleEnumerator : IEnumerator<IHolderSample>
    {
        /// <summary>
        /// Starts before the first element, as IEnumerator requires; the first MoveNext brings it
        /// to 0.
        /// </summary>
        private int index = -1;

        private IHolder2 omHolder;
        private SessionInformation sessionInfo;

        /// <summary>
        /// Constructs an Instance of the SampleEnumerator.
        /// </summary>
        /// <param name="sessionInfo">The session Information.</param>
        /// <param name="omHolder">The active holder.</param>
        internal SampleEnumerator(SessionInformation sessionInfo, IHolder2 omHolder)
        {
            this.omHolder = omHolder;
            this.sessionInfo = sessionInfo;
        }

        /// <summary>
        /// Gets the current Holder Sample.
        /// </summary>
        public IHolderSample Current
        {
            get { return this.GetCurrent(); }
        }

        /// <summary>
        /// Disposes the Enumerator
        /// </summary>
        public void Dispose()
        {
            // After Dispose, MoveNext and Current throw NullReferenceException because the holder
            // is cleared.
            this.omHolder = null;
        }

        /// <summary>
        /// Gets the current holder sample
        /// </summary>
        object IEnumerator.Current
        {
            get { return this.GetCurrent(); }
        }

        /// <summary>
        /// Moves to the next sample
        /// </summary>
        /// <returns>Is there another sample</returns>
        public bool MoveNext()
        {
            this.index++;
            // Bounds are checked against the live list each time, so a list that shrinks mid-walk
            // ends early instead of failing.
            return (this.index < this.omHolder.SamplesList.Length) && (this.index >= 0) ;
        }

        /// <summary>
        /// Resets the List.
        /// </summary>
        public void Reset()
        {
            this.index = -1;
        }

        /// <summary>
        /// Gets the current sample
        /// </summary>
        /// <returns>The current Holder Sample</returns>
        private IHolderSample GetCurrent()
        {
            // Not range-checked: reading before MoveNext, with index -1, or after the end throws
            // from the array access.
            return SalLogger.Create<HolderSample, IHolderSample>(this.sessionInfo, this.omHolder.SamplesList[this.index]);
        }
    }
}
