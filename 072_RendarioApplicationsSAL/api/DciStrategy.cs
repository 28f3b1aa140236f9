// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use:
// how the frames of a multi-frame grab are combined (drift-corrected frame integration, plain integration, or the server's default).
namespace Rendario.Applications.SAL
{
    public enum DciStrategy
    {
        None,
        Default,
        Dcfi,
        Integration,
        OffScanChamber
    }
}
