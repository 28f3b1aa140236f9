// Stands in for enSourceType of the microscope gun server's IomGunRCW type library, which no part holds: declaration only, written from its callers in the parts.
namespace IomGunRCW
{
    public enum enSourceType
    {
        enSourceType_FieldEmission
    }
}
