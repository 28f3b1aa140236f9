using System;
using System.Threading;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceGrpc
{
    /// <summary>
    /// The grid atlas service program: serves the grid atlas services on IpAddress:Port (loopback
    /// and 50051 unless given) until stdin closes or reads a line.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            using (var host = GridAtlasServiceHost.Start(args))
            {
                Console.WriteLine($"Grid atlas service listening on {host.Address}:{host.Port}");
                Console.In.ReadLine();
            }
            return 0;
        }
    }
}
