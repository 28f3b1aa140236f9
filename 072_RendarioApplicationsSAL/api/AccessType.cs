// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use:
// how an object model item may be accessed.
namespace Rendario.Applications.SAL
{
    public enum AccessType
    {
        none,
        read,
        write,
        readWrite
    }
}
