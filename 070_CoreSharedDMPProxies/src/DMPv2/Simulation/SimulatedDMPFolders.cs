/*
 * Answers V2 folder calls from the simulated V1 projects and experiments. It also holds the id
 * helpers that the activity and thumbnail classes import statically. Compose builds V2 ids as
 * kind/id and Split takes them apart again. Fill copies a V1 model into any Folder subtype, so
 * folders and activities share one field mapping. Projects are roots with a null ParentId, and
 * experiments point to a project id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.DMPv2.Interfaces;
using Core.Shared.DMPProxies.DMPv2.Models;

namespace Core.Shared.DMPProxies.Simulation
{
    /// <summary>
    /// Projects (root folders) and experiments of the simulated V1 entities as V2 folders.
    /// </summary>
    public sealed class SimulatedDMPFolders : IDMPFolders
    {
        internal const string Project = "project";
        internal const string Experiment = "experiment";

        private IDMPEntities Entities { get; }

        public SimulatedDMPFolders(IDMPEntities entities)
        {
            Entities = entities;
        }

        /// <summary>
        /// allRoots takes precedence over parentId. Otherwise only a project parent lists anything,
        /// namely its experiments. A null parent or one of another kind gives an empty list.
        /// </summary>
        public async Task<ICollection<IDMPFolder>> GetAllFoldersAsync(string accessToken, bool allRoots = false, string parentId = null)
        {
            if (allRoots)
            {
                return (await Entities.Projects.GetAllAsync(accessToken)).Select(p => (IDMPFolder)ToFolder(Project, p, null)).ToList();
            }

            var (kind, id) = Split(parentId);
            if (kind != Project)
            {
                return new List<IDMPFolder>();
            }

            return (await Entities.Experiments.GetByParentAsync(accessToken, id)).Select(e => (IDMPFolder)ToFolder(Experiment, e, Project)).ToList();
        }

        /// <summary>
        /// The projects are fetched and the result is dropped. The reply is a folder with an empty
        /// id, named after the name argument or with an empty name when none is given.
        /// </summary>
        public async Task<Folder> GetAllFoldersAsync(string accessToken, string[] scopes, bool describe, string name, int? skip, int? top)
        {
            await Entities.Projects.GetAllAsync(accessToken);
            return new Folder { Id = string.Empty, Name = name ?? string.Empty };
        }

        /// <summary>
        /// Only project and experiment ids resolve here. An activity id such as "workflow/1"
        /// returns null.
        /// </summary>
        public async Task<IDMPFolder> GetFolderAsync(string id, string accessToken)
        {
            var (kind, entityId) = Split(id);
            switch (kind)
            {
                case Project:
                    return await Entities.Projects.GetAsync(accessToken, entityId) is { } project ? ToFolder(Project, project, null) : null;
                case Experiment:
                    return await Entities.Experiments.GetAsync(accessToken, entityId) is { } experiment ? ToFolder(Experiment, experiment, Project) : null;
                default:
                    return null;
            }
        }

        internal static T Fill<T>(T folder, string kind, EntityBaseModel model, string parentKind) where T : Folder
        {
            folder.Id = Compose(kind, model.Id);
            // Root folders pass a null parentKind and get a null ParentId. Otherwise the V1 parent
            // id is prefixed, for example with "project/" for an experiment.
            folder.ParentId = parentKind == null ? null : Compose(parentKind, model.ParentId);
            folder.Name = model.Name;
            folder.Description = model.Description;
            folder.CreatorName = model.CreatorName;
            folder.CreationDate = model.CreationDate;
            folder.UpdateDate = model.UpdateDate;
            // A null or empty thumbnail is copied as it is. Any other value becomes "thumbnail/"
            // plus the V1 id, the form GetThumbnailAsync expects.
            folder.ThumbnailId = string.IsNullOrEmpty(model.Thumbnail) ? model.Thumbnail : Compose(SimulatedDMPThumbnails.Thumbnail, model.Thumbnail);
            return folder;
        }

        /// <summary>
        /// Split cuts at the first slash, so a kind must not contain a slash, although the id part
        /// may.
        /// </summary>
        internal static string Compose(string kind, string id) => kind + "/" + id;

        /// <summary>
        /// For example, "project/12" gives ("project", "12"), "12" gives (null, "12"), and null
        /// gives (null, null). Callers' switches then fall to their default case.
        /// </summary>
        internal static (string Kind, string Id) Split(string id)
        {
            var index = id?.IndexOf('/') ?? -1;
            return index < 0 ? (null, id) : (id.Substring(0, index), id.Substring(index + 1));
        }

        private static Folder ToFolder(string kind, EntityBaseModel model, string parentKind) => Fill(new Folder(), kind, model, parentKind);
    }
}
