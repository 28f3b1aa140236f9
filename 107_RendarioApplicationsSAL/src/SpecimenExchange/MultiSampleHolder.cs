using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// A holder that has a list of samples
    /// that can be selected.
    /// Only one sample can be active for the holder.
    /// </summary>
    public class MultiSampleHolder : IsAvailableDefault, IMultiSampleHolder2
    {
        #region Fields

        private readonly int holderId;
        /// <summary>
        /// If the holder can flip the samples then a 180* will be applied.
        /// </summary>
        private bool canFlipSamples;
        private bool canHoldWafers;
        /// <summary>
        /// Name of the holder.
        /// </summary>
        private string name;
        /// <summary>
        /// Size wafer to be loaded.
        /// </summary>
        private Length waferSize;
        private ISampleList samples;
        /// <summary>
        /// Not the samples on the holder but rather the sample to boarder association and Mass center association
        /// </summary>
        private IHolderSampleList holderSamples;

        #endregion

        #region Constructor
        public MultiSampleHolder(
            int holderId,
            bool canFlipSamples,
            bool canHoldWafers,
            string name,
            Length waferSize,
            ISampleList samples,
            IHolderSampleList holderSampleList)
        {
            this.holderId = holderId;
            this.canFlipSamples = canFlipSamples;
            this.canHoldWafers = canHoldWafers;
            this.name = name;
            this.waferSize = waferSize;
            this.samples = samples;
            this.holderSamples = holderSampleList;
        }

        #endregion

        #region Properties

        public bool CanFlipSamples
        {
            get { return canFlipSamples; }
        }

        public bool CanHoldWafer
        {
            get { return canHoldWafers; }
        }

        /// <summary>
        /// Holder name
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Sample list
        /// </summary>
        public ISampleList Samples
        {
            get { return samples; }
        }

        public Length WaferSizeForAutomatedLoading
        {
            get { return waferSize; }
        }

        public IHolderSampleList HolderSamples
        {
            get { return holderSamples; }
        }

        public int ID
        {
            get { return holderId; }
        }

        string IWaferHolder.BatchId
        {
            get
            {
                // Each ID comes from the active sample. Each property throws when the active
                // sample is not a wafer or the list is empty.
                var waferSample = samples.ActiveSample as IWaferSample;
                if (waferSample != null)
                {
                    return waferSample.BatchId;
                }

                throw new InvalidOperationException("BatchId not available");
            }
        }

        string IWaferHolder.ContainerId
        {
            get
            {
                var waferSample = samples.ActiveSample as IWaferSample;
                if (waferSample != null)
                {
                    return waferSample.ContainerId;
                }

                throw new InvalidOperationException("ContainerId not available");
            }
        }

        string IWaferHolder.WaferId
        {
            get
            {
                var waferSample = samples.ActiveSample as IWaferSample;
                if (waferSample != null)
                {
                    return waferSample.WaferId;
                }

                throw new InvalidOperationException("ID not available");
            }
        }

        #endregion

        #region IsAvailableDefault members

        ///<inheritdoc/>
        bool IIsAvailable.IsAvailable
        {
            // The holder reports available when the base availability is set and a sample is
            // active, so an empty list reports unavailable.
            get { return base.IsAvailable && samples.ActiveSample != null; }
        }

        #endregion
    }
}
