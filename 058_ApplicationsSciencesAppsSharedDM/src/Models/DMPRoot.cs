namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models
{
    /// <summary>
    /// The root above the projects.
    /// </summary>
    public sealed class DMPRoot : DMPEntity
    {
        public static DMPRoot Instance { get; } = new DMPRoot { Id = string.Empty, Name = string.Empty };
    }
}
