/*
 * Header and text for the channel data window, set before the window opens.
 */
namespace Maps.Grpc.Monitor.ViewModels;

public class ChannelDataViewModel : ViewModelBase
{

    public string Header { get; set; }

    public string Content { get; set; }

}
