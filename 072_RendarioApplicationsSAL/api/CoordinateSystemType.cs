// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public enum CoordinateSystemType
    {
        Absolute,
        BeamImageCoordinateSystem,
        BufferTilted,
        BufferUntilted,
        Compustage,
        CurrentTrain,
        EucentricBulkStageCoordinateSystem,
        MicroProbe,
        Navigation,
        PatternBuffer,
        ProjectCoordinateSystem,
        RawSpecimen,
        RawTilt,
        SampleHolderCoordinateSystem,
        StageHolderCoordinateSystem,
        StageNavigator,
        UserCoordinateSystem,
        XtDetector,
        ZoomInto
    }
}
