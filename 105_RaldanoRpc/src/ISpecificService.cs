namespace Raldano.Rpc
{
    /// <summary>
    /// The served side of one object type: bound to a service, it adds the methods and events of
    /// that type.
    /// </summary>
    public interface ISpecificService
    {
        void Bind(IService service);
    }
}
