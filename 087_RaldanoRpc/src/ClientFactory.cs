namespace Raldano.Rpc
{
    /// <summary>
    ///  Represents a factory of Client objects.
    /// </summary>
    public class ClientFactory
    {
        /// <summary>
        /// Creates a new client.
        /// </summary>
        /// <param name="channel">The communication channel.</param>
        /// <param name="scope">The owner scope.</param>
        public static IClient CreateClient(IChannel channel, IScope scope)
        {
            // Each call returns a new client; nothing is cached or shared between calls.
            return new Client(channel, scope);
        }
    }
}
