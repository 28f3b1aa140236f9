using System;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;

namespace JalsaFen.VallaRex.Base
{
    /// <summary>
    /// Provides a capability that abstracts the the reference acquisition control.
    /// </summary>
    /// <seealso cref="JalsaFen.Core.Utilities.Dispose.DisposableObjectBase" />
    /// <seealso cref="JalsaFen.VallaRex.Interfaces.CameraCapabilities.ICapReferenceAcquisitionControl" />
    public abstract class CapReferenceAcquisitionControlBase<TIOMIAcquisitionControl> : DisposableObjectBase, ICapReferenceAcquisitionControl
        where TIOMIAcquisitionControl : class
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="CapReferenceAcquisitionControlBase{TIOMIAcquisitionControl}" /> class.
        /// </summary>
        /// <param name="disposeStack">[Business Rule] Ensures that whenever 'this' gets disposed, this instance will be disposed as well.</param>
        /// <param name="iomAcquisitionControl">The iom acquisition control.</param>
        protected CapReferenceAcquisitionControlBase(IDisposeStack disposeStack, TIOMIAcquisitionControl iomAcquisitionControl) : base(disposeStack)
        {
            // The control object is required; a null argument fails at construction, so every
            // abstract operation in a subclass can use IOMAcquisitionControl without checking for
            // null.
            IOMAcquisitionControl = iomAcquisitionControl.ThrowWhenNull(nameof(iomAcquisitionControl));
            // Log is given a value here, but its setter is protected, so a subclass may swap it.
            // Any replacement should keep the originator and runtime type used in this default.
            Log = new LogMessage(Constants.LogOriginator, GetType());
        }

        #endregion

        #region Access

        /// <summary>
        /// Gets or sets the log.
        /// </summary>
        /// <value>
        /// The log.
        /// </value>
        protected ILogMessage Log { get; set; }

        /// <summary>
        /// Gets the iom acquisition control.
        /// </summary>
        /// <value>
        /// The iom acquisition control.
        /// </value>
        protected TIOMIAcquisitionControl IOMAcquisitionControl { get; }

        #endregion

        #region Cross-Cutting Concerns

        /// <summary>
        /// Gets the state.
        /// </summary>
        protected abstract ServerTaskState State { get; }

        /// <summary>
        /// Gets the progress.
        /// </summary>
        protected abstract double Progress { get; }

        /// <summary>
        /// Starts this instance.
        /// </summary>
        protected abstract void Start();

        /// <summary>
        /// Stops this instance.
        /// </summary>
        protected abstract void Stop();

        /// <summary>
        /// Aborts this instance.
        /// </summary>
        protected abstract void Abort();

        /// <summary>
        /// Waits this instance.
        /// </summary>
        protected abstract void Wait();

        /// <summary>
        /// Stores the reference.
        /// </summary>
        protected abstract void StoreReference();

        #endregion

        #region ICapReferenceAcquisitionControl

        /// <summary>
        /// Gets the state.
        /// </summary>
        ServerTaskState ICapReferenceAcquisitionControl.State => COMUtils.Try(() => State, typeof(CameraDetectorException));

        /// <summary>
        /// Gets the progress.
        /// </summary>
        double ICapReferenceAcquisitionControl.Progress => COMUtils.Try(() => Progress, typeof(CameraDetectorException));

        /// <summary>
        /// Starts the acquisition.
        /// </summary>
        void ICapReferenceAcquisitionControl.Start() => COMUtils.Try(Start, typeof(CameraDetectorException));

        /// <summary>
        /// Stops the acquisition.
        /// </summary>
        void ICapReferenceAcquisitionControl.Stop() => COMUtils.Try(Stop, typeof(CameraDetectorException));

        /// <summary>
        /// Aborts the acquisition.
        /// </summary>
        void ICapReferenceAcquisitionControl.Abort() => COMUtils.Try(Abort, typeof(CameraDetectorException));

        /// <summary>
        /// Waits the server driver is ready for the next acquisition.
        /// </summary>
        void ICapReferenceAcquisitionControl.Wait() => COMUtils.Try(Wait, typeof(CameraDetectorException));

        /// <summary>
        /// Stores the reference.
        /// </summary>
        void ICapReferenceAcquisitionControl.StoreReference() => COMUtils.Try(StoreReference, typeof(CameraDetectorException));

        #endregion
    }
}
