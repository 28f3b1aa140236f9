/*
 * Kinds of acquired image; every member except Unknown carries a display Description and an
 * EntityType. The numbers differ from EntityType's, so conversion must go through the attribute,
 * not a cast. For example, GetEntityType on IntegratedImage (2) yields EntityType.IntegratedImage
 * (3), and on Fractions (1) yields FractionsFile (4). Unknown has no attribute, so it maps to
 * EntityType.Unknown.
 */
using System.ComponentModel;
using CameraOffloadService.Interfaces.Attributes;

namespace CameraOffloadService.Interfaces.CameraOffloadJob
{
    public enum AcquisitionImageType
    {
        // ReSharper disable InconsistentNaming
        Unknown        = 0,

        /// <summary>
        /// Each Description repeats the member name, except IntegratedImage, whose Description is
        /// Integrated.
        /// </summary>
        [Description("Fractions"),       EntityType(EntityType.FractionsFile)]   Fractions        = 1,
        [Description("Integrated"),      EntityType(EntityType.IntegratedImage)] IntegratedImage   = 2,
        [Description("Atlas"),           EntityType(EntityType.Atlas)]           Atlas             = 3,
        [Description("Tile"),            EntityType(EntityType.Tile)]            Tile              = 4,
        [Description("GridSquare"),      EntityType(EntityType.GridSquare)]      GridSquare        = 5,
        [Description("FoilHole"),        EntityType(EntityType.FoilHole)]        FoilHole          = 6,
        [Description("DarkReference"),   EntityType(EntityType.DarkReference)]   DarkReference     = 7,
        [Description("GainReference"),   EntityType(EntityType.GainReference)]   GainReference     = 8,
        [Description("EER"),             EntityType(EntityType.EER)]             EER               = 9,
        /// <summary>
        /// A member added without an EntityType attribute maps to EntityType.Unknown through
        /// GetEntityType.
        /// </summary>
        [Description("Other"),           EntityType(EntityType.Other)]           Other             = 10,
        // ReSharper restore InconsistentNaming
    }
}
