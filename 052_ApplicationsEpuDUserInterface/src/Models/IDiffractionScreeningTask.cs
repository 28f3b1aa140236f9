namespace Applications.EpuD.UserInterface.Models
{
    using System;
    using System.Threading.Tasks;
    using Applications.EpuD.Datamodel;
    using Applications.EpuD.UseCases.Constants;

    /// <summary>
    ///     Screens the positions of a batch in diffraction, and tells where each job's images are.
    /// </summary>
    public interface IDiffractionScreeningTask
    {
        BatchAcquisitionStatus Status { get; }

        BatchAcquisitionMode Mode { get; }

        event EventHandler StatusChanged;

        Task StartAsync();

        void Stop();

        string GetOutputFolder(BatchAcquisitionMode mode, IAcquisitionJob acquisitionJob);
    }
}
