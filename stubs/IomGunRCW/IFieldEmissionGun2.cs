// Stands in for IFieldEmissionGun2 of the microscope gun server's IomGunRCW type library, which no part holds: declaration only, written from its callers in the parts.
namespace IomGunRCW
{
    public interface IFieldEmissionGun2
    {
        object Focus { get; }
    }
}
