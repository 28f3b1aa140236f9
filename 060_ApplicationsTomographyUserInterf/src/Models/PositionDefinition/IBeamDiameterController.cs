/*
 * Reports whether beam diameters can be set, lists the available diameters, and gives an optional
 * diameter for a template area type.
 */
using System.Collections.Generic;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;

namespace Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition
{
    public interface IBeamDiameterController
    {
        bool CanSetBeamDiameters { get; }

        IEnumerable<BeamDiameterDataModel> BeamDiameters { get; }

        double? GetBeamDiameterValue(TemplateAreaTypeCommon areaType);
    }
}
