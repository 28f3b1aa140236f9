namespace Raldano.Rpc
{
    /// <summary>
    /// Factory class to create RPC clients.
    /// </summary>
    public class ClientFactory
    {
        /// <summary>
        /// Creates new client over the given channel.
        /// </summary>
        /// <param name="channel">Communication channel to be used by the client.</param>
        /// <param name="scope">Scope to be served by the client.</param>
        public static IClient CreateClient(IChannel channel, IScope scope)
        {
            // Throws ArgumentNullException for a null channel and ArgumentException when scope is
            // not an IClientAdapter.
            return new Client(channel, scope);
        }
    }
}
