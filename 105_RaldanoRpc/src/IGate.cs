namespace Raldano.Rpc
{
    /// <summary>
    /// The entry through which clients reach one attached service.
    /// </summary>
    public interface IGate
    {
        void AttachService(IService service);

        IChannel GetLoopbackChannel();

        void Start();

        void Stop();
    }
}
