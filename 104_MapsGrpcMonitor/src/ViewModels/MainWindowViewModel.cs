/*
 * Drives the monitor window. A one-second DispatcherTimer first tries to register a listener with
 * the gRPC server; after that succeeds, each tick polls channels, clients and notifications into
 * bindable collections. Separate system clients with different client ids serve monitoring,
 * connection tests and the tomography client, all created from one server api point. Batch
 * positions are read from an XML file the user picks, converted to gRPC messages and sent to the
 * channel named by ChannelName. Channel data opens in its own window through the dialog service.
 */
using Google.Protobuf;
using Maps.Grpc.Clients;
using Maps.Grpc.Common;
using Maps.Grpc.Monitor.Models;
using Maps.Grpc.Monitor.Services;
using Microsoft.Win32;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml;
using UnifiedUI.Controls;
using Notification = Maps.Grpc.Common.Notification;


namespace Maps.Grpc.Monitor.ViewModels;

public class MainWindowViewModel : ViewModelBase
{
    private readonly IDialogService dialogService;
    private readonly DispatcherTimer timer;
    private readonly ISystemGrpcClient grpcClient;
    private readonly ISystemGrpcClient testGrpcClient;
    private readonly ITomographyGrpcClient tomographyGrpcClient;
    private readonly TomoToGrpcParametersConverter tomoToGrpcParametersConverter;
    private string batchPositionsFile;
    private bool connected = false;
    private string serverVersion;
    private DateTime serverStartTime;
    private string testMessage;

    public MainWindowViewModel(ServerApiPointFactory apiPointFactory, IDialogService dialogService)
    {
        this.dialogService = dialogService;
        var serverApiPoint = apiPointFactory.Create();
        // Each client registers under its own ClientId: Monitor for polling, Control3 for the
        // connection test and Control2 behind the tomography client.
        grpcClient = new SystemGrpcClient(serverApiPoint, ClientId.Monitor);
        testGrpcClient = new SystemGrpcClient(serverApiPoint, ClientId.Control3);
        var tomographyGrpcClientApiPoint = new SystemGrpcClient(serverApiPoint, ClientId.Control2);
        tomographyGrpcClient = new TomographyGrpcClient(serverApiPoint, tomographyGrpcClientApiPoint);
        tomoToGrpcParametersConverter = new TomoToGrpcParametersConverter();

        Clients = new RangeObservableCollection<ClientDetails>();
        Channels = new RangeObservableCollection<ChannelDetails>();
        Notifications = new RangeObservableCollection<Notification>();

        TestCommand = new RelayCommand(x => Test(), x => true);
        SelectBatchPositionsFileCommand = new RelayCommand(x => SelectBatchPositionFile(), x => true);
        // Import stays disabled until a file has been chosen, and SelectBatchPositionFile makes
        // WPF query this again.
        ImportBatchPositionsCommand = new RelayCommand(x => ImportBatchPositions(), x => CanImportBatchPositions);
        // The command parameter is the channel id; a parameter that is not a string becomes null.
        ShowChannelDataCommand = new RelayCommand(x => ShowChannelData(x as string), x => true);
        ChannelName = "Monitor Channel 1";

        // DispatcherTimer ticks on the UI thread, so the handlers may refill the bound collections
        // directly.
        timer = new DispatcherTimer();
        timer.Interval = TimeSpan.FromSeconds(1);
        timer.Tick += OnTimerTicked;
        timer.Start();
    }

    public RangeObservableCollection<ClientDetails> Clients { get; }

    public RangeObservableCollection<ChannelDetails> Channels { get; }

    public RangeObservableCollection<Notification> Notifications { get; }

    public RelayCommand TestCommand { get; }

    public RelayCommand SelectBatchPositionsFileCommand { get; }

    public RelayCommand ImportBatchPositionsCommand { get; }

    public RelayCommand ShowChannelDataCommand { get; }

    public bool IgnoreMonitorNotifications { get; set; } = false;

    public bool CanImportBatchPositions => !string.IsNullOrEmpty(batchPositionsFile);

    public string ChannelName { get; set; }

    public string ServerVersion
    {
        get => serverVersion;
        set
        {
            serverVersion = value;
            OnPropertyChanged(nameof(ServerVersion));
        }
    }

    public DateTime ServerStartTime
    {
        get => serverStartTime;
        set
        {
            serverStartTime = value;
            OnPropertyChanged(nameof(ServerStartTime));
        }
    }

    public string TestMessage
    {
        get => testMessage;
        set
        {
            testMessage = value;
            OnPropertyChanged(nameof(TestMessage));
        }
    }

    private void OnTimerTicked( object sender, EventArgs e)
    {
        if (!connected)
        {
            // Until a listener is added, each tick retries and reads the server state, even after
            // a failed attempt. Once connected, the connection is not checked again.
            connected = TryConnect();
            UpdateServerState();
            return;
        }

        UpdateChannels();
        UpdateClients();
        UpdateNotifications();
    }

    private bool TryConnect()
    {
        return grpcClient.AddListener("GRPC Server Channel").Success;
    }

    private void UpdateClients()
    {
        var allClients = grpcClient.GetClients();
        // A null reply keeps the previous list on screen instead of clearing it.
        if (allClients is null)
            return;
        Clients.Refill(allClients);
    }

    private void UpdateChannels()
    {
        var chs = grpcClient.GetChannels();
        if (chs is null)
            return;
        Channels.Refill(chs);
    }

    private void UpdateNotifications()
    {
        // IgnoreMonitorNotifications is read on every tick, so changing it takes effect at the
        // next poll.
        var notifications = grpcClient.GetNotifications(50, IgnoreMonitorNotifications);
        if (notifications is null)
            return;
        Notifications.Refill(notifications);
    }

    private void Test()
    {
        // The reply arrives through TestCallback, whose setter raises the change notification for
        // TestMessage.
        testGrpcClient.TestConnection(TestCallback);
    }

    private void TestCallback( string callbackMessage)
    {
        TestMessage = callbackMessage;
    }

    private void SelectBatchPositionFile()
    {
        var fileDialog = new OpenFileDialog();

        // A cancelled dialog clears the path, which disables import. InvalidateRequerySuggested
        // then makes WPF call CanExecute again so the button state updates.
        if(fileDialog.ShowDialog() == true)
        {
            batchPositionsFile = fileDialog.FileName;
        }
        else
        {
            batchPositionsFile = "";
        }

        CommandManager.InvalidateRequerySuggested();
    }

    private void ImportBatchPositions()
    {
        // Any exception from opening, reading, converting or sending ends in the single error box;
        // the success box appears only when nothing threw.
        try
        {
            ImportBatchPositionsFromFile(batchPositionsFile);
        }catch(Exception)
        {
            UUIMessageBox.Show("Import failed.", "Import", MessageBoxButton.OK, MessageBoxImage.Error);
            return;
        }

        UUIMessageBox.Show("File successfully imported.", "Import", MessageBoxButton.OK, MessageBoxImage.Information);
    }

    private void ImportBatchPositionsFromFile(string filePath)
    {
        var serializer = new DataContractSerializer(typeof(BatchPositionsList));
        var batchPositions = new System.Collections.Generic.List<BatchPosition>();

        // FileMode.Open throws when the file does not exist.
        using (FileStream fileStream = new FileStream(filePath, FileMode.Open))
        {
            XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(fileStream, new XmlDictionaryReaderQuotas());
            var loadedObj = (BatchPositionsList)serializer.ReadObject(reader);
            reader.Close();

            // All positions are converted before anything is sent, so one bad entry means nothing
            // is sent. A null BatchPositions list also throws here.
            foreach (var parameters in loadedObj.BatchPositions)
                batchPositions.Add(tomoToGrpcParametersConverter.ConvertToBatchPositionParameters(parameters));
        }

        // ChannelName defaults to the value set in the constructor and may be edited through its
        // binding.
        tomographyGrpcClient.SendBatchPositions( ChannelName, batchPositions);
    }

    private void ShowChannelData( string channelId)
    {
        var rawData = grpcClient.GetRawChannelData(channelId);

        // An empty or null reply is replaced by a message that names the channel.
        if (string.IsNullOrEmpty(rawData))
        {
            rawData = $"Channel '{channelId}' contains no data.";
        }

        var vm = new ChannelDataViewModel()
        {
            Header = channelId,
            Content = rawData
        };

        dialogService.ShowWindow(vm);
    }

    private void UpdateServerState()
    {
        var state = grpcClient.GetServerState();
        if (state is null)
            return;

        ServerVersion = state.ServerVersion;
        // The server start time is converted to local time for display.
        ServerStartTime = state.TimeStarted.ToLocalTime();
    }
}
