using System;

namespace Core.Shared.DMPProxies.DMPv2.Interfaces
{
    /// <summary>
    /// A DMP V2 folder: a project (a root folder) or an experiment (a folder in a project).
    /// </summary>
    public interface IDMPFolder
    {
        string Id { get; }
        string ParentId { get; }
        string Name { get; }
        string Description { get; }
        string CreatorName { get; }
        DateTime CreationDate { get; }
        DateTime UpdateDate { get; }
        string ThumbnailId { get; }
    }
}
