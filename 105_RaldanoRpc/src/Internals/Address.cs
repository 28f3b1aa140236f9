/*
 * Immutable host and port pair whose text form is "host:port", for example "localhost:5000".
 */
namespace Raldano.Rpc.Internals
{
    internal class Address
    {
        public Address(string host, int port)
        {
            Host = host;
            Port = port;
        }


        public string RawForm => $"{Host}:{Port}";
        public string Host { get; }
        public int Port { get; }
        public bool IsLoopbackCapable => Host == "localhost" || Host == "0.0.0.0" || Host == "[::]" || Host == "*";


        public override string ToString()
        {
            return RawForm;
        }
    }
}
