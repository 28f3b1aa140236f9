/*
 * Reads DMP folders as experiments. The experiments of a project are the folders whose parent is
 * the project's id, and a single experiment is any folder fetched by id. Each folder becomes a new
 * DMPExperiment filled by UpdateWithRaw, and each call passes the login model's current access
 * token.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Experiments;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Projects;
using Core.Shared.DMPProxies.DMPv2.Interfaces;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Experiments
{
    public sealed class DMPExperimentsV2 : IDMPExperiments
    {
        private IDMPLoginModel DMPLoginModel { get; }
        private IDMPFolders DMPFolders { get; }

        public DMPExperimentsV2(IDMPLoginModel dmpLoginModel, IDMPFolders dmpFolders)
        {
            DMPLoginModel = dmpLoginModel;
            DMPFolders = dmpFolders;
        }

        public async Task<IDMPExperiment> GetExperimentByIdAsync(string id)
        {
            if (await DMPFolders.GetFolderAsync(id, DMPLoginModel.AccessToken) is { } dmpFolder)
            {
                return CreateDMPExperiment(dmpFolder);
            }

            return null;
        }

        public async Task<ICollection<IDMPExperiment>> GetExperimentsAsync(IDMPProject project)
        {
            // A null reply from the folder proxy yields an empty array rather than null. Otherwise
            // the list holds one experiment per folder, in the proxy's order.
            if (await DMPFolders.GetAllFoldersAsync(DMPLoginModel.AccessToken, parentId: project.Id) is { } dmpFolders)
            {
                return dmpFolders.Select(CreateDMPExperiment).ToList();
            }

            return new IDMPExperiment[] { };
        }

        private static IDMPExperiment CreateDMPExperiment(IDMPFolder folder)
        {
            return new DMPExperiment().UpdateWithRaw(folder);
        }
    }
}
