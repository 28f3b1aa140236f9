/*
 * A settable folder record. Activity derives from it, so SimulatedDMPFolders.Fill can populate
 * folders and activities alike, composing Id, ParentId and ThumbnailId as kind/id strings.
 */
using System;
using Core.Shared.DMPProxies.DMPv2.Interfaces;

namespace Core.Shared.DMPProxies.DMPv2.Models
{
    public class Folder : IDMPFolder
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string CreatorName { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime UpdateDate { get; set; }
        public string ThumbnailId { get; set; }
    }
}
