namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Activities
{
    /// <summary>
    /// How a DMP activity is linked to another one.
    /// </summary>
    public enum DMPLinkType
    {
        RelatesTo,
        IsSourceOf
    }
}
