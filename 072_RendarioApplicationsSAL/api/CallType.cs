// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
// Sync, Asynch and BLOCKED are the names older files use: a blocked call waits until the value is applied, as a synchronous one does.
namespace Rendario.Applications.SAL
{
    public enum CallType
    {
        Synchronous,
        Asynchronous,
        Sync = Synchronous,
        Asynch = Asynchronous,
        BLOCKED = Synchronous
    }
}
