using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;
using JalsaFen.Core.Utilities.Tasks;
using Selection = DmpLibraryAthenaAppConnect.Models.Selection;

namespace Applications.Epu.InfrastructureWpf
{
    /// <summary>
    /// The DMP dataset type that EPU works with, which the DMP module takes: an EPU single-particle run
    /// (<c>spa.eqm.epu.run</c>, the type of the runs that the DMP's simulation keeps under its imaging steps).
    /// </summary>
    public class EpuDMPDatasetTypeProvider : IDMPDatasetTypeProvider
    {
        public const string EpuRunTypeName = "spa.eqm.epu.run";

        public IReadOnlyCollection<string> InstantiableElementsTypeNames { get; } = new[] { EpuRunTypeName };

        public IReadOnlyCollection<string> SelectableElementTypeNames => InstantiableElementsTypeNames;

        public IReadOnlyCollection<string> RecentElementTypeNames => InstantiableElementsTypeNames;

        public string GetTypeName(IDMPEntity parent) => EpuRunTypeName;

        public Result IsDatasetAllowed(IDMPDataset dataset) =>
            InstantiableElementsTypeNames.Contains(dataset.TypeName) ? Result.Ok() : Result.Failed($"The dataset {dataset.Name} is not an EPU run ({EpuRunTypeName}).");

        /// <summary>
        /// The session takes the project, experiment, workflow, step and dataset that the user selected.
        /// </summary>
        public Task UpdateDmpSessionFromSelectionAsync(IDMPSession dmpSession, Selection selection)
        {
            dmpSession.ProjectId = selection.ProjectId;
            dmpSession.ProjectName = selection.ProjectName;
            dmpSession.ExperimentId = selection.ExperimentId;
            dmpSession.ExperimentName = selection.ExperimentName;
            dmpSession.WorkflowId = selection.WorkflowId;
            dmpSession.WorkflowName = selection.WorkflowName;
            dmpSession.WorkstepId = selection.WorkstepId;
            dmpSession.WorkstepName = selection.WorkstepName;
            dmpSession.DatasetId = selection.DatasetId;
            dmpSession.DatasetName = selection.DatasetName;
            return Task.CompletedTask;
        }
    }
}
