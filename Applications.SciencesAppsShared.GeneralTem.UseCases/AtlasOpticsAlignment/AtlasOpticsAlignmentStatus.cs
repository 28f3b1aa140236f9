using System.ComponentModel;

namespace Applications.SciencesAppsShared.GeneralTem.UseCases.AtlasOpticsAlignment
{
    /// <summary>
    /// Where the alignment of the atlas optics stands: none stored, under way, or stored in the atlas preset.
    /// </summary>
    public enum AtlasOpticsAlignmentStatus
    {
        [Description("Not aligned")]
        NotAligned,

        [Description("Aligning")]
        Aligning,

        [Description("Aligned")]
        Aligned,
    }
}
