// Stands in for FegFocusIndex of the microscope gun server's IomGunRCW type library, which no part holds: declaration only, written from its callers in the parts.
namespace IomGunRCW
{
    public struct FegFocusIndex
    {
        public int Coarse;

        public int Fine;
    }
}
