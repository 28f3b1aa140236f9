/*
 * Builds IGate instances, either bare or with one listening address already added.
 */
namespace Raldano.Rpc
{
	public class GateFactory
	{
		public static IGate CreateGate()
		{
			return new Gate();
		}

		public static IGate CreateGate(string listeningAddress)
		{
			var gate = new Gate();
			gate.AddListeningAddress(listeningAddress);
			return gate;
		}
	}
}
