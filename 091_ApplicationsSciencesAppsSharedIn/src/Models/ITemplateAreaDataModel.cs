// Added: a template area shown on an image, written from its callers (the tomography template area extensions and annotations).
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    public interface ITemplateAreaDataModel
    {
        TemplateAreaTypeCommon TemplateAreaType { get; }
    }
}
