// Declaration of the AcquisitionSettingsCollection coclass interface of the ExternalControlLib type
// library, which no part holds: its default interface, created through AcquisitionSettingsCollectionClass.
using System.Runtime.InteropServices;

namespace ExternalControlLib
{
    [ComImport, Guid("5AE15EC8-FC93-45B4-AD01-F372A1A5B0B6"), CoClass(typeof(AcquisitionSettingsCollectionClass))]
    public interface AcquisitionSettingsCollection : IAcquisitionSettingsCollection
    {
    }
}
