/*
 * Reports one autoloader slot's number, description, atlas acquisition status text, slot state and
 * whether it holds a valid atlas image.
 */
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto
{
    public class AutoloaderSlotDetailsDto
    {
        public int SlotNumber { get; set; }
        public string SlotDescription { get; set; }
        public string AtlasAcquisitionStatus { get; set; }
        public AutoloaderSlotState AutoloaderSlotState { get; set; }
        public bool ContainsValidAtlasImage { get; set; }
    }
}
