namespace Raldano.Rpc
{
    /// <summary>
    /// A local object standing for a transient served object: it knows its local reference and can
    /// release the served object.
    /// </summary>
    public interface IClientObject
    {
        ObjectReference LocalReference { get; }

        void Destroy();
    }
}
