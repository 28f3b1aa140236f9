/*
 * Window for one channel's raw data; DialogService creates it and sets its DataContext.
 */
using UnifiedUI.Controls;


namespace Maps.Grpc.Monitor.Views;

public partial class ChannelDataView : UUIWindow
{
    public ChannelDataView()
    {
        InitializeComponent();
    }
}
