namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Dialogs;

using System.Windows;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;

/// <summary>
/// Asks for the folder of the camera offload service's host program and the account to start it under.
/// </summary>
public partial class COSConsoleArgumentsDialog : Window
{
    public COSConsoleArgumentsDialog()
    {
        InitializeComponent();
    }

    private void OnPasswordChanged(object sender, RoutedEventArgs e)
    {
        if (DataContext is COSConsoleArgumentsViewModel viewModel)
        {
            viewModel.Password = PasswordBox.Password;
        }
    }

    private void OnOk(object sender, RoutedEventArgs e)
    {
        DialogResult = true;
    }
}
