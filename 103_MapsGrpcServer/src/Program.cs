/*
 * Hosts the gRPC services on a localhost Kestrel endpoint with gRPC-Web enabled, and can run as a
 * Windows service. Startup fixes the static server state, reads the port from a factory, registers
 * shared singletons for notification and storage plus the three exchange services, maps them, and
 * blocks in Run until the host stops.
 */
using System;

namespace Maps.Grpc.Server
{
    using Maps.Grpc.Clients;
    using Maps.Grpc.Server.Services;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Hosting;

    using System.Runtime.CompilerServices;

    class Program
    {
        static void Main(string[] args)
        {
            // Runs CurrentServerState's static initializer now, so the start time and version are
            // captured at launch.
            RuntimeHelpers.RunClassConstructor(typeof(CurrentServerState).TypeHandle);

            // The content root is the executable's folder rather than the working directory, which
            // differs when running as a Windows service.
            var options = new WebApplicationOptions
            {
                ContentRootPath = AppContext.BaseDirectory,
                Args = args,
                ApplicationName = System.Diagnostics.Process.GetCurrentProcess().ProcessName
            };

            var builder = WebApplication.CreateBuilder(options);
            builder.Host.UseWindowsService();

            var serverApiPoint = new ServerApiPointFactory().Create();
            var serverPort = serverApiPoint.ServerPort;


            // Additional configuration is required to successfully run gRPC on macOS.
            // For instructions on how to configure Kestrel and gRPC clients on macOS, visit https://go.microsoft.com/fwlink/?linkid=2099682

            // Add services to the container.
            builder.Services.AddGrpc();

            // Singletons, so all exchange services share one storage and one notification log.
            builder.Services.AddSingleton<INotificationService, ApiNotificationService>();
            builder.Services.AddSingleton<IStorageService, StorageService>();

            builder.Services.AddSingleton<GrpcDataExchangeService>();
            builder.Services.AddSingleton<TomographyGrpcDataExchangeService>();
            builder.Services.AddSingleton<MapsGrpcDataExchangeService>();

            builder.WebHost.ConfigureKestrel(kestrelOptions =>
            {
                // Binds to loopback only, on the port from the factory.
                kestrelOptions.ListenLocalhost(serverPort, listenOptions =>
                {
                    // HTTP/1.1 alone cannot carry plain gRPC, so clients must use gRPC-Web, which
                    // UseGrpcWeb below enables for every service.
                    listenOptions.Protocols = Microsoft.AspNetCore.Server.Kestrel.Core.HttpProtocols.Http1;
                });
            });

            var app = builder.Build();

            // Configure the HTTP request pipeline.
            app.UseRouting();
            app.UseGrpcWeb(new GrpcWebOptions { DefaultEnabled = true });

            app.MapGrpcService<GrpcDataExchangeService>();
            app.MapGrpcService<TomographyGrpcDataExchangeService>();
            app.MapGrpcService<MapsGrpcDataExchangeService>();

            // A plain GET on the root returns this hint instead of an error.
            app.MapGet("/", () => "Communication with gRPC endpoints must be made through a gRPC client.");

            // Blocks until the host stops, including when a StopServer call asks it to.
            app.Run();
        }
    }
}
