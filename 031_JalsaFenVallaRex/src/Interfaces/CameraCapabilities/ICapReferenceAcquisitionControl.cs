using Rendario.Applications.Common.Omp.Interface.Interface;

namespace JalsaFen.VallaRex.Interfaces.CameraCapabilities
{
    /// <summary>
    /// Controls a reference acquisition.
    /// </summary>
    public interface ICapReferenceAcquisitionControl
    {
        /// <summary>
        /// Actual state of the acquisition.
        /// </summary>
        ServerTaskState State { get; }

        /// <summary>
        /// Total progess for all acquisitions as number;
        /// </summary>
        double Progress { get; }

        /// <summary>
        /// Start reference acquisition.
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the reference acquisition.
        /// </summary>
        void Stop();

        /// <summary>
        /// Aborts the reference acquisition.
        /// </summary>
        void Abort();

        /// <summary>
        /// Wait until the reference acquisition has been finished. 
        /// </summary>
        void Wait();

        /// <summary>
        /// Store the reference data derived from teh acquisition.
        /// </summary>
        void StoreReference();
    }
}
