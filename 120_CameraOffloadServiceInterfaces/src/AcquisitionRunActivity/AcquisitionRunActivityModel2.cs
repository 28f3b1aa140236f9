/*
 * Sealed final activity model. It adds a parent acquisition run activity id, an existing DMP
 * activity id, and an optional DMP link to another activity, described by its direction, link type
 * and the resulting link id.
 */
namespace CameraOffloadService.Interfaces.AcquisitionRunActivity
{
    public sealed class AcquisitionRunActivityModel2 : AcquisitionRunActivityModel
    {
        public string ParentAcquisitionRunActivityId { get; set; }
        public string ExistingDMPActivityId { get; set; }
        public bool CreateDMPLink { get; set; }
        public string OtherDMPActivityId { get; set; }
        public bool OtherDMPActivityIsSource { get; set; }
        public ActivityLinkType ActivityLinkType { get; set; }
        public string DMPLinkId { get; set; }
    }
}
