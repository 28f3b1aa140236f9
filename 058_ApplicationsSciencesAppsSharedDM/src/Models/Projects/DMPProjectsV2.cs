/*
 * Reads DMP folders as projects, using the same folder proxy as experiments but listing with
 * allRoots instead of a parent id. Each folder becomes a new DMPProject filled by UpdateWithRaw,
 * using the login model's current access token.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Projects;
using Core.Shared.DMPProxies.DMPv2.Interfaces;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Projects
{
    public class DMPProjectsV2 : IDMPProjects
    {
        private IDMPLoginModel DMPLoginModel { get; }
        private IDMPFolders DMPFolders { get; }

        public DMPProjectsV2(IDMPLoginModel dmpLoginModel, IDMPFolders dmpFolders)
        {
            DMPLoginModel = dmpLoginModel;
            DMPFolders = dmpFolders;
        }

        public async Task<IDMPProject> GetProjectByIdAsync(string id)
        {
            // Nothing checks that the folder is a root, so any folder id that the proxy resolves
            // returns a project.
            if (await DMPFolders.GetFolderAsync(id, DMPLoginModel.AccessToken) is { } dmpFolder)
            {
                return CreateDMPProject(dmpFolder);
            }

            return null;
        }

        public async Task<ICollection<IDMPProject>> GetProjectsAsync()
        {
            // Projects are listed with allRoots set and no parent id. A null reply becomes an
            // empty array rather than null.
            if (await DMPFolders.GetAllFoldersAsync(DMPLoginModel.AccessToken, allRoots: true) is { } dmpFolders)
            {
                return dmpFolders.Select(CreateDMPProject).ToList();
            }

            return new IDMPProject[] { };
        }

        private static IDMPProject CreateDMPProject(IDMPFolder dmpFolder)
        {
            return new DMPProject().UpdateWithRaw(dmpFolder);
        }
    }
}
