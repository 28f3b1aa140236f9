/*
 * Every displayed data model carries a settable text label.
 */
namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    public interface IDisplayedDataModel
    {
        string Label { get; set; }
    }
}
