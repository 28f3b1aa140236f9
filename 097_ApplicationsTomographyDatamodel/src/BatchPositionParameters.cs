/*
 * Holds one batch position as a flat, serializable record: name and comment, defocus and status,
 * stage coordinates, optics settings, template areas, overview image, alignment transform, and
 * tile-set and lamella data. Every property is a DataMember, so a DataContractSerializer writes
 * and reads each one by its property name within BatchPositionsList.ContractNamespace. The
 * interface's view of the extra exposure areas is served from the same list through an explicit
 * implementation.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.SciencesAppsShared.Types.Enums;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// One position of a batch as the batch positions list file stores it.
    /// </summary>
    [DataContract(Namespace = BatchPositionsList.ContractNamespace)]
    public class BatchPositionParameters : IBatchPositionParameters
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public double Defocus { get; set; }

        /// <summary>
        /// The enum is serialized by member name, so renaming a BatchPositionStatus member stops
        /// stored files that hold the old name from loading.
        /// </summary>
        [DataMember]
        public BatchPositionStatus BatchPositionStatus { get; set; }

        [DataMember]
        public TemplateAreaParameters ExposureTemplateAreaParameters { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null until set or read from a file holding it; the
        /// interface view at the bottom then returns null too.
        /// </summary>
        [DataMember]
        public List<ExposureTemplateAreaParameters> AdditionalExposureTemplateAreas { get; set; }

        [DataMember]
        public double StagePositionX { get; set; }

        [DataMember]
        public double StagePositionY { get; set; }

        [DataMember]
        public double StagePositionZ { get; set; }

        [DataMember]
        public double StagePositionA { get; set; }

        [DataMember]
        public OperatingMode OperatingMode { get; set; }

        [DataMember]
        public double TiltAxisAngleInDegrees { get; set; }

        [DataMember]
        public TemplateAreaParameters TrackingTemplateAreaParameters { get; set; }

        [DataMember]
        public TemplateAreaParameters FocusTemplateAreaParameters { get; set; }

        [DataMember]
        public TemplateAreaParameters ConditionTemplateAreaParameters { get; set; }

        [DataMember]
        public bool LowDoseEnabled { get; set; }

        [DataMember]
        public bool UsePhasePlate { get; set; }

        [DataMember]
        public string OverviewImageName { get; set; }

        /// <summary>
        /// The area of the search image that the position's template is cut from.
        /// </summary>
        [DataMember]
        public Rectangle? TemplateImageDataArea { get; set; }

        [DataMember]
        public AlignmentTransformation BackwardAlignmentTransformation { get; set; }

        /// <summary>
        /// Where the position lies on its tile set; null for a position defined without one.
        /// </summary>
        [DataMember]
        public PositionOnTileSetParameters PositionOnTileSet { get; set; }

        [DataMember]
        public LamellaParameters LamellaParameters { get; set; }

        /// <summary>
        /// IEnumerable covariance lets the list be returned as it is, with no copy, so changes to
        /// the list show through this view.
        /// </summary>
        IEnumerable<IExposureTemplateAreaParameters> IBatchPositionParameters.AdditionalExposureTemplateAreas => AdditionalExposureTemplateAreas;
    }
}
