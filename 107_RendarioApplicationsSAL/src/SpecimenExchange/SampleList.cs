/*
 * Wraps a caller-supplied list of samples with an active-sample selection. The list is kept by
 * reference, and the active sample is stored only as an index. ActiveSample and the indexer both
 * read through GetSample, which checks the index against the list's current count.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// List of samples
    /// </summary>
    internal class SampleList : ISampleList
    {
        #region Fields

        /// <summary>
        /// Samples within this list
        /// </summary>
        private List<ISample> samples;
        /// <summary>
        /// Starts at 0. The setter accepts any value, and an out-of-range index surfaces only when
        /// ActiveSample is read.
        /// </summary>
        private int activeSampleIndex;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// Create a list of samples
        /// </summary>
        public SampleList(List<ISample> samples)
        {
            this.samples = samples;
        }
        /// <summary>
        /// Enumerator
        /// </summary>
        public IEnumerator<ISample> GetEnumerator()
        {
            return samples.GetEnumerator();
        }

        /// <summary>
        /// Enumerator object
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((System.Collections.IEnumerable)samples).GetEnumerator();
        }

        #endregion

        #region Properties

        public int ActiveSampleIndex
        {
            get { return this.activeSampleIndex; }
            set
            {
                this.activeSampleIndex = value;
            }
        }

        public ISample ActiveSample
        {
            get
            {
                // An empty list yields null rather than an exception. With one or more samples, an
                // out-of-range index throws from GetSample; for example, Count 3 with index 3
                // throws IndexOutOfRangeException.
                if (this.samples.Count > 0)
                {
                    return GetSample(this.ActiveSampleIndex); //returns stage sample at active index
                }
                else
                {
                    return null;
                }

            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Active sample cannot be null.");
                }
                // Selection goes by the sample's own Index, so that Index has to equal the
                // sample's position for the getter to return the same sample.
                this.activeSampleIndex = value.Index;
            }
        }
        public int Count
        {
            get
            {
                return this.samples.Count;
            }
        }

        ISample ISampleList.this[int index]
        {
            get
            {
                return GetSample(index);
            }
        }
        private ISample GetSample(int index)
        {
            // Valid indexes run from 0 through Count - 1.
            if (index >= 0 && index < this.samples.Count)
            {
                return samples[index];
            }

            throw new IndexOutOfRangeException(
                $"Sample index must be greater or equal to 0 and smaller than {this.samples.Count}. ");
        }
        #endregion
    }
}
