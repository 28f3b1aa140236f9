using System;
using System.IO;
using Core.Shared.Utilities.Logging;
using Core.Shared.Utilities.Middleware;
using Core.Shared.Utilities.Process;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CameraOffloadService.Host
{
    /// <summary>
    /// The camera offload service's host: reads its configuration (CameraOffloadService.Host.json
    /// beside it, or -Config=PATH), starts the service and serves its HTTP API on 127.0.0.1 at the
    /// configured port until Enter is pressed or its input closes.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var path = new CommandLineArguments(args).GetArgumentValue("Config", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CameraOffloadService.Host.json"));
            var configuration = JsonConvert.DeserializeObject<HostConfiguration>(File.ReadAllText(path));
            LogMessage.Initialize<LogFile>(configuration.Logging, null);
            using (var service = new Service(configuration))
            using (var host = new WebHostBuilder()
                .UseKestrel()
                .UseUrls(Core.Shared.Utilities.Constants.GetServiceURL("127.0.0.1", configuration.PortNumber))
                .ConfigureServices(x => x.AddSingleton(service).AddMvcCore().AddJsonFormatters(settings => settings.Converters.Add(new StringEnumConverter())))
                .Configure(x => x.UseMiddleware<ExceptionMiddleware>().UseMvc())
                .Build())
            {
                host.Start();
                Console.WriteLine("Camera offload service started; Enter or the end of input stops it.");
                Console.ReadLine();
            }

            LogMessage.Terminate();
        }
    }
}
