using System.Collections.Generic;
using System.Threading.Tasks;
using Selection = DmpLibraryAthenaAppConnect.Models.Selection;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces
{
    /// <summary>
    /// The dataset types an application works with; the application hands it in.
    /// </summary>
    public interface IDMPDatasetTypeProvider
    {
        IReadOnlyCollection<string> InstantiableElementsTypeNames { get; }
        IReadOnlyCollection<string> SelectableElementTypeNames { get; }
        IReadOnlyCollection<string> RecentElementTypeNames { get; }

        /// <summary>The type name of a new dataset under the given entity.</summary>
        string GetTypeName(IDMPEntity parent);

        Result IsDatasetAllowed(Datasets.IDMPDataset dataset);

        Task UpdateDmpSessionFromSelectionAsync(IDMPSession dmpSession, Selection selection);
    }
}
