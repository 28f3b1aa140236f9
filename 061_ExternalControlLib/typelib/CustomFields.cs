// Declaration of the CustomFields coclass interface of the ExternalControlLib type library, which no
// part holds: its default interface, created through CustomFieldsClass.
using System.Runtime.InteropServices;

namespace ExternalControlLib
{
    [ComImport, Guid("DB162177-D916-449E-AF67-B193CF3C5FF9"), CoClass(typeof(CustomFieldsClass))]
    public interface CustomFields : ICustomFields
    {
    }
}
