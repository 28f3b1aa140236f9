using System.Collections.Generic;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// One position of a batch: its name, comment, defocus and exposure areas.
    /// </summary>
    public interface IBatchPositionParameters
    {
        string Name { get; }

        string Comment { get; }

        double Defocus { get; }

        BatchPositionStatus BatchPositionStatus { get; }

        TemplateAreaParameters ExposureTemplateAreaParameters { get; }

        IEnumerable<IExposureTemplateAreaParameters> AdditionalExposureTemplateAreas { get; }

        string OverviewImageName { get; }
    }
}
