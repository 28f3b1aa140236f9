// Stand-in for BeamType of the outside Rendario.Common.Metadata library: the beam (column) that an image, pattern or move belongs to.
// The callers' versions name one beam in several ways (Electron, ElectronBeam, EBeam, ELECTRON, ...); each such name is the same value,
// so a beam stored under one name is found under the others, and a memento's "Electron Beam" parses to it.
namespace Rendario.Common.Metadata
{
    public enum BeamType
    {
        Unknown = 0,
        UnknownBeamType = Unknown,
        None = Unknown,

        Electron = 1,
        ElectronBeam = Electron,
        EBeam = Electron,
        ELECTRON = Electron,
        BeamTypeElectron = Electron,
        BeamType_Electron = Electron,

        Ion = 2,
        IonBeam = Ion,
        IBeam = Ion,
        ION = Ion,
        BeamTypeIon = Ion,
        BeamType_Ion = Ion,

        Optical = 3,
        OpticalBeam = Optical,
        OBeam = Optical,
        OPTICAL = Optical,
        Light = Optical,
        LIGHT = Optical,
        BeamType_Visible = Optical,

        Infrared = 4,
        InfraRed = Infrared,
        InfraredBeam = Infrared,
        IRBeam = Infrared,
        Ir = Infrared,
        INFRARED = Infrared,
        BeamTypeInfrared = Infrared,
        BeamType_Infrared = Infrared,
        eitbInfrared = Infrared,

        Gas = 5,
        External = 6,
        PBeam = 7,
        FIB = 8,
        Combined = 9,
        OpticalNavigationCamera = 10,
        UserNavigationCamera = 11,
        RotationAxis = 12,
        SpecimenCenter = 13,
        All = 14
    }
}
