// Added: a template area of a position being defined, written from its callers (batch positions data access, data grids, directory helper extensions).
using System.Windows;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;

namespace Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition
{
    public interface IPositionTemplateAreaModel
    {
        TemplateAreaTypeCommon AreaType { get; }

        /// <summary>
        /// The area's offset from the position.
        /// </summary>
        Vector ReferenceVector { get; }

        /// <summary>
        /// The name that the area's exposure image is stored under.
        /// </summary>
        string Name { get; }

        string Comment { get; set; }

        double Defocus { get; set; }
    }
}
