/*
 * Runs the built gRPC server as a child process shared by the "server" collection. The constructor
 * starts the server and blocks until its root URL answers. Dispose asks it to stop over gRPC and
 * kills it if it has not exited within ten seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;
using Maps.Grpc.Clients;
using Maps.Grpc.Common;
using Xunit;

namespace Maps.Grpc.Server.Tests
{
    /// <summary>
    /// Starts the built server program once for the collection, on the address its factory gives
    /// (localhost:5620 here), and stops it through its own StopServer call.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public IServerApiPoint ApiPoint { get; } = new ServerApiPointFactory().Create();

        public string RootUrl => $"http://{ApiPoint.ServerAddress}:{ApiPoint.ServerPort}/";

        private readonly Process server;

        public ServerFixture()
        {
            var appHost = Path.Combine(AppContext.BaseDirectory, "Maps.Grpc.Server");
            // Uses the apphost beside the test binaries when present; otherwise launches the dll
            // through DOTNET_HOST_PATH, or "dotnet".
            var startInfo = File.Exists(appHost)
                ? new ProcessStartInfo(appHost)
                : new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", Path.Combine(AppContext.BaseDirectory, "Maps.Grpc.Server.dll"));
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            server = Process.Start(startInfo);
            // Redirected output is drained by an empty handler so the child never stalls on a full
            // pipe.
            server.OutputDataReceived += (s, e) => { };
            server.BeginOutputReadLine();

            using var http = new HttpClient();
            // Polls every 200 ms; the filter lets HttpRequestException escape once 30 seconds pass
            // or the process exits, failing the fixture.
            for (var deadline = DateTime.UtcNow.AddSeconds(30); ; Thread.Sleep(200))
            {
                try
                {
                    http.GetStringAsync(RootUrl).GetAwaiter().GetResult();
                    return;
                }
                catch (HttpRequestException) when (DateTime.UtcNow < deadline && !server.HasExited)
                {
                }
            }
        }

        public void Dispose()
        {
            new SystemGrpcClient(ApiPoint, ClientId.GrpcTestClient).StopServer();
            if (!server.WaitForExit(10000))
            {
                server.Kill();
            }
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
