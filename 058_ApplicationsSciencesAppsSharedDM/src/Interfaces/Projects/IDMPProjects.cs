/*
 * Declares async retrieval of projects, one by id or all of them with no parent.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Projects
{
    public interface IDMPProjects
    {
        Task<IDMPProject> GetProjectByIdAsync(string id);
        Task<ICollection<IDMPProject>> GetProjectsAsync();
    }
}
