/*
 * Starts the WPF application. The constructor applies the light blue theme palette before any
 * window exists. OnStartup then builds the configuration and a service container and resolves
 * MainWindow from it. The window, its view model and that view model's dependencies are therefore
 * all created by injection before the window is shown.
 */
using Maps.Grpc.Clients;
using Maps.Grpc.Monitor.Services;
using Maps.Grpc.Monitor.ViewModels;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.IO;
using System.Windows;
using UnifiedUI.Theme;
using UnifiedUI.Theme.Palettes;


namespace Maps.Grpc.Monitor;

public partial class App : Application
{
    public IServiceProvider ServiceProvider { get; private set; }

    public IConfiguration Configuration { get; private set; }

    public App ()
    {
        UnifiedUIStyle.LoadStyle(this, UnifiedUIPalettes.LightBlue);
    }

    protected override void OnStartup (StartupEventArgs e)
    {
        IConfigurationBuilder builder = new ConfigurationBuilder().SetBasePath(Directory.GetCurrentDirectory());
        Configuration = builder.Build();

        ServiceCollection serviceCollection = new ServiceCollection();
        ConfigureServices(serviceCollection);
        ServiceProvider = serviceCollection.BuildServiceProvider();

        var mainWindow = ServiceProvider.GetRequiredService<MainWindow>();
        mainWindow.Show();
    }

    private void ConfigureServices (IServiceCollection services)
    {
        // Every registration is a singleton, so one window, one view model, one dialog service and
        // one factory live for the whole process.
        services.AddSingleton(typeof(MainWindow));
        services.AddSingleton<MainWindowViewModel>();
        services.AddSingleton<IDialogService, DialogService>();
        services.AddSingleton<ServerApiPointFactory>();
    }
}
