// Added: the kinds of template area of a position, written from their callers.
using System.Runtime.Serialization;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    /// <summary>
    /// The member values are the names the batch positions list file stores.
    /// </summary>
    [DataContract]
    public enum TemplateAreaTypeCommon
    {
        [EnumMember(Value = "T_TrackingArea")]
        Tracking,
        [EnumMember(Value = "T_FocusArea")]
        Focus,
        [EnumMember(Value = "T_ExposureArea")]
        Exposure,
        [EnumMember(Value = "T_ConditionArea")]
        Condition
    }
}
