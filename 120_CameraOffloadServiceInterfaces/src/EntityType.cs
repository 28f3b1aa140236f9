/*
 * Entity kinds, including Session and AcquisitionRun, which no AcquisitionImageType member maps
 * to. The numbers are offset from AcquisitionImageType's, so convert through the attribute, never
 * by casting.
 */
namespace CameraOffloadService.Interfaces
{
    public enum EntityType
    {
        Unknown         = 0,
        Session         = 1,
        AcquisitionRun  = 2,
        IntegratedImage = 3,
        FractionsFile   = 4,
        Atlas           = 5,
        Tile            = 6,
        GridSquare      = 7,
        FoilHole        = 8,
        DarkReference   = 9,
        GainReference   = 10,
        EER             = 11,
        Other           = 12
    }
}
