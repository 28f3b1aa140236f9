using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Activities
{
    /// <summary>
    /// Possible Acquisition Run Activities that can have children.
    /// </summary>
    /// <typeparam name="TChildInputData">Type of the input data of the child activity.</typeparam>
    public interface IDMPAcquisitionRunHierarchicalActivity<in TChildInputData> : IDMPAcquisitionRunActivity, IOffloadingHandler
    {
        /// <summary>
        /// List of child activities.
        /// </summary>
        ICollection<IDMPAcquisitionRunActivity> Children { get; }

        /// <summary>
        /// Create a child 
        /// </summary>
        /// <param name="id">Custom identifier</param>
        /// <param name="inputData">Child Data</param>
        /// <returns>Activity</returns>
        Task<Result<IDMPAcquisitionRunActivity>> CreateChildAsync(string id, TChildInputData inputData);
    }
}
