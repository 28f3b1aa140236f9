/*
 * Defines the data shape of a batch position (stage coordinates, defocus, status, operating mode,
 * tilt axis angle, template areas and display flags), a list of such positions tagged with an
 * identity key, and two enums whose Description attributes carry display text.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Maps.Grpc.Monitor.Models
{
    public interface IBatchPositionParameters
    {
        string Name { get; set; }

        string Comment { get; set; }

        double Defocus { get; set; }

        double StagePositionX { get; set; }

        double StagePositionY { get; set; }

        double StagePositionZ { get; set; }

        double StagePositionA { get; set; }

        BatchPositionStatus BatchPositionStatus { get; set; }

        OperatingMode OperatingMode { get; set; }

        double TiltAxisAngleInDegrees { get; set; }

        /// <summary>
        /// There is one slot per area kind named in TemplateAreaTypeCommon, and any exposure areas
        /// beyond this one go in AdditionalExposureTemplateAreas.
        /// </summary>
        TemplateAreaParameters ExposureTemplateAreaParameters { get; set; }

        TemplateAreaParameters TrackingTemplateAreaParameters { get; set; }

        TemplateAreaParameters FocusTemplateAreaParameters { get; set; }

        TemplateAreaParameters ConditionTemplateAreaParameters { get; set; }

        bool LowDoseEnabled { get; set; }

        bool UsePhasePlate { get; set; }

        string OverviewImageName { get; set; }

        List<ExposureTemplateAreaParameters> AdditionalExposureTemplateAreas { get; set; }
    }

    public interface IBatchPositionsList
    {
        List<BatchPositionParameters> BatchPositions { get; set; }

        string IdentityKey { get; set; }
    }

    /// <summary>
    /// Explicit values fix each member's integer, so reordering or inserting members keeps the
    /// existing numbers. The Description text is reachable only through reflection.
    /// </summary>
    public enum TemplateAreaTypeCommon
    {
        [Description("Tracking Area")]
        T_TrackingArea = 0,

        [Description("Exposure Area")]
        T_ExposureArea = 1,

        [Description("Focus Area")]
        T_FocusArea = 2,

        [Description("Condition Area")]
        T_ConditionArea = 3
    }

    public enum OperatingMode
    {
        [Description("Tem")]
        Tem = 0,

        [Description("Eftem")]
        Eftem = 1,

        [Description("Stem")]
        Stem = 2
     }
}
