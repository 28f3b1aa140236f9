/*
 * Main window whose XAML bindings resolve against the injected MainWindowViewModel.
 */
using Maps.Grpc.Monitor.ViewModels;
using UnifiedUI.Controls;

namespace Maps.Grpc.Monitor;

public partial class MainWindow : UUIWindow
{
    public MainWindow (MainWindowViewModel mainWindowViewModel)
    {
        InitializeComponent();
        DataContext = mainWindowViewModel;
    }
}
