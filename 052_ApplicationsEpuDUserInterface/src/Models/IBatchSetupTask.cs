namespace Applications.EpuD.UserInterface.Models
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Applications.EpuD.Datamodel;

    /// <summary>
    ///     Keeps the positions of a batch: each is added at the current stage position and can be visited again.
    /// </summary>
    public interface IBatchSetupTask
    {
        IEnumerable<IAcquisitionJob> AcquisitionJobs { get; }

        /// <summary>
        ///     Raised with the new state when the instrument is locked or unlocked.
        /// </summary>
        event EventHandler<bool> InstrumentLockStateChanged;

        void AddPosition(string name);

        void RemovePosition(IAcquisitionJob acquisitionJob);

        Task VisitPositionAsync(IAcquisitionJob acquisitionJob);
    }
}
