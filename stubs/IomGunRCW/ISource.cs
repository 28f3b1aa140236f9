// Stands in for ISource of the microscope gun server's IomGunRCW type library, which no part holds: declaration only, written from its callers in the parts.
namespace IomGunRCW
{
    public interface ISource
    {
        enSourceType Type { get; }
    }
}
