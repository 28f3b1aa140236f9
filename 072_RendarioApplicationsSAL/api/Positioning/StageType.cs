// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
// It stands in the namespace of the files that name it, as other files name the object model's type of the same name.
namespace Rendario.Applications.SAL.Positioning
{
    public enum StageType
    {
        Compustage,
        Local,
        Positioner
    }
}
