/*
 * Describes whether a link to another DMP activity should be created and how, with NoLink as a
 * ready-made value that turns linking off.
 */
namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Activities
{
    public class DMPLinkDetails
    {   
        /// <summary>
        /// Created once, so every NoLink caller gets the same object; init-only properties keep it
        /// from changing, and its other values stay default.
        /// </summary>
        public static DMPLinkDetails NoLink { get; } = new DMPLinkDetails()
        {
            CreateLink = false,
        };

        public bool CreateLink { get; init; }
        public bool OtherDMPActivityIsSource { get; init; }
        public string OtherDMPActivityId { get; init; }
        public DMPLinkType LinkType { get; init; }

        public override string ToString()
        {
            return string.Format("{0}: {1}({2}), {3}({4}), {5}({6}).", nameof(DMPLinkDetails), nameof(CreateLink), CreateLink,
                nameof(OtherDMPActivityIsSource), OtherDMPActivityIsSource, nameof(OtherDMPActivityId), OtherDMPActivityId);
        }
    }
}
