// Stands in for IFeg1SourceAlignments of the microscope gun server's IomGunRCW type library, which no part holds: declaration only, written from its callers in the parts.
namespace IomGunRCW
{
    public interface IFeg1SourceAlignments
    {
        double GunlensSetting { get; set; }
    }
}
