namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.AtlasImport
{
    /// <summary>
    /// Import data for one slot; SlotAtlas may be absent, in which case AtlasMissingReason says
    /// why.
    /// </summary>
    public class SlotImportDto
    {
        public string SlotAtlasLocationReference { get; set; }
        public string AtlasMissingReason { get; set; }
        public AtlasDto SlotAtlas { get; set; }
        public string SlotDescription { get; set; }
        /// <summary>
        /// The upper level program (e.g. ClientGridAtlas) doesn't know the slot ids that
        /// the service attributes to the individual slots, because the service doesn't share
        /// them. We need therefore the LoadedSlotId. It is also in the alignment path, but this
        /// is not known by the upper level programs.
        /// </summary>
        public int? LoadedSlotId { get; set; }
    }
}
