// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public enum PositioningCoordinateSystem
    {
        BeamImage,
        Buffered,
        BufferedTilted,
        BufferedUnTilted,
        Coincidence,
        Compustage,
        CurrentTrain,
        Image,
        ImageBeam,
        MicroProbe,
        Project,
        RAlign,
        Raw,
        RawStage,
        RawUser,
        SampleHolder,
        Specimen,
        Stage,
        StageCenter,
        StageNavigator,
        StageOrientationRotationAngle,
        User,
        XtDetector,
        ZoomInto,
        GridHorizontal,
        VacuumTilted
    }
}
