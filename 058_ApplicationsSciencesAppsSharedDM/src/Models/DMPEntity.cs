/*
 * Gives each entity model settable copies of the IDMPEntity fields, so extensions such as
 * UpdateWithRaw can fill them from DMP V2 folder data after construction.
 */
using System;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models
{
    /// <summary>
    /// The fields every DMP entity model holds.
    /// </summary>
    public class DMPEntity : IDMPEntity
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string CreatorName { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime UpdateDate { get; set; }
        public string ThumbnailId { get; set; }
    }
}
