// Added: written from its callers in this assembly.
namespace Applications.Tomography.Tasks
{
    public enum TiltSchemeType
    {
        StartAtAlpha,
        Bidirectional,
        DoseSymmetric,
        UnidirectionalWithParking
    }
}
