/*
 * Carries a new slot description and atlas for updating a slot.
 */
namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.AtlasImport
{
    public class SlotUpdateDto
    {
        public string SlotDescription { get; set; }
        public AtlasDto SlotAtlas { get; set; }
    }
}
