using Grpc.Net.Client;
using Grpc.Net.Client.Web;
using Maps.Grpc.Common;

namespace Maps.Grpc.Clients
{
    // https://learn.microsoft.com/en-us/aspnet/core/grpc/browser?view=aspnetcore-6.0
    public abstract class GrpcClientBase
    {
        /// <summary>
        /// Created once in the constructor and shared by every generated client built on this base.
        /// </summary>
        protected GrpcChannel? channel;
        protected ClientId clientId;

        /// <summary>
        /// A class to access Maps Grpc Server using HTTP/1.1, to support CORS.
        /// Use this class when making a client to call Maps at Browser.
        /// </summary>
        /// <param name="apiPoint">The IP and Port of Maps Grpc Data Exchange Service.</param>
        protected GrpcClientBase(IServerApiPoint apiPoint, ClientId clientId)
        {
            this.clientId = clientId;

            // Uses plain http and gRPC-Web over HTTP/1.1, so the server must accept gRPC-Web
            // requests; a native HTTP/2 gRPC endpoint alone would not answer.
            channel = GrpcChannel.ForAddress($"http://{apiPoint.ServerAddress}:{apiPoint.ServerPort}",
                  new GrpcChannelOptions()
                  {
                      HttpHandler = new GrpcWebHandler(new HttpClientHandler())
                      {
                          HttpVersion = new Version(1, 1)
                      }
                  });
        }
    }
}
