// Class of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>An object of the object model, found by name, that is used through its interface T.</summary>
    public class TypedObjectModelObject<T> : ObjectModelObject where T : class
    {
        public TypedObjectModelObject(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public T GetObject()
        {
            return this.GetOMObject<T>();
        }
    }
}
