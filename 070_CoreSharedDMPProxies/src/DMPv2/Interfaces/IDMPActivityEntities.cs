namespace Core.Shared.DMPProxies.DMPv2.Interfaces
{
    /// <summary>
    /// The DMP V2 entities: folders (projects and experiments), activities (workflows, worksteps and datasets) and thumbnails.
    /// </summary>
    public interface IDMPActivityEntities
    {
        IDMPFolders Folders { get; }
        IDMPActivities Activities { get; }
        IDMPThumbnails Thumbnails { get; }
    }
}
