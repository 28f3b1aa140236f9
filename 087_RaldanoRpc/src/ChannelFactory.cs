using Grpc.Core;
using System.Collections.Generic;

namespace Raldano.Rpc
{
    /// <summary>
    /// Provides methods used for creation and connection of channels.
    /// </summary>
    public class ChannelFactory
    {
        /// <summary>
        /// Creates a channel and initiates immediate connection to the specified service endpoint.
        /// </summary>
        /// <param name="serviceAddress">Address of the service to which the connection will be established.</param>
        /// <returns>Channel instance, containing the established connection.</returns>
        public static IChannel CreateAndConnectChannel(string serviceAddress)
        {
            // An empty option array gives the channel its default settings; callers that need
            // custom options use the overload below.
            var channel = new Channel(serviceAddress, new Option[0]);
            // Connecting here starts the connection attempt right away rather than on the first
            // call, so the returned channel is already connecting or connected.
            channel.Connect();

            return channel;
        }

        /// <summary>
        /// Creates a channel with specified options and initiates immediate connection to the specified service endpoint.
        /// </summary>
        /// <param name="serviceAddress">Address of the service to which the connection will be established.</param>
        /// <param name="options">Options to be set during establishment of the connection.</param>
        /// <returns>Channel instance, containing the established connection.</returns>
        public static IChannel CreateAndConnectChannel(string serviceAddress, IEnumerable<Option> options)
        {
            // The options are handed to the channel as given; the factory neither checks nor adds
            // to them.
            var channel = new Channel(serviceAddress, options);
            channel.Connect();

            return channel;
        }
    }
}
