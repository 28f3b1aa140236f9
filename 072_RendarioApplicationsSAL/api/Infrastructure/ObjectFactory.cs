// Object factory of the microscope access layer that no part holds. The files name it only in using aliases and call none of its members.
namespace Rendario.Applications.SAL.Infrastructure
{
    internal static class ObjectFactory
    {
    }
}
