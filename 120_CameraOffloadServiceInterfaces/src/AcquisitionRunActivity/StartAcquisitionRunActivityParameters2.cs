/*
 * Sealed final activity start request, adding parent, existing-activity and link settings. These
 * mirror AcquisitionRunActivityModel2, except for DMPLinkId, which the model alone holds.
 */
namespace CameraOffloadService.Interfaces.AcquisitionRunActivity
{
    public sealed class StartAcquisitionRunActivityParameters2 : StartAcquisitionRunActivityParameters
    {
        public string ParentAcquisitionRunActivityId { get; set; }
        public string ExistingDMPActivityId { get; set; }
        public bool CreateDMPLink { get; set; }
        public string OtherDMPActivityId { get; set; }
        public bool OtherDMPActivityIsSource { get; set; }
        public ActivityLinkType ActivityLinkType { get; set; }
    }
}
