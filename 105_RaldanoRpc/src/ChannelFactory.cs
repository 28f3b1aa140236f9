namespace Raldano.Rpc
{
	public class ChannelFactory
	{
		/// <summary>
		/// Creates and connects a channel.
		/// </summary>
		/// <param name="serviceAddress">The service address.</param>
		/// <returns></returns>
		public static IChannel CreateAndConnectChannel(string serviceAddress)
		{
			var channel = new Channel(serviceAddress);

			channel.Connect();

			return channel;
		}
	}
}
