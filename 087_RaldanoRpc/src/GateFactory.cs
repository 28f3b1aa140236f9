/*
 * Builds gates behind IGate, optionally registering one listening address and caller-supplied
 * options before returning the gate.
 */
namespace Raldano.Rpc
{
    public class GateFactory
    {
        public static IGate CreateGate()
        {
            // The parameterless overload gives the gate an empty option list and no listening
            // address.
            return new Gate(new Option[0]);
        }

        public static IGate CreateGate(string listeningAddress)
        {
            var gate = new Gate(new Option[0]);
            gate.AddListeningAddress(listeningAddress);
            return gate;
        }

        public static IGate CreateGate(string listeningAddress, System.Collections.Generic.IEnumerable<Option> options)
        {
            var gate = new Gate(options);
            gate.AddListeningAddress(listeningAddress);
            return gate;
        }
    }
}
