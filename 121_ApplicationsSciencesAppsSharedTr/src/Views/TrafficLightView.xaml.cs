/*
 * Code-behind for the traffic light view, which takes its view model through the constructor.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.Views
{
    /// <summary>
    /// Interaction logic for TrafficLightView.xaml
    /// </summary>
    public partial class TrafficLightView : UserControl
    {
        public TrafficLightView(TrafficLightViewModel viewModel)
        {
            // Set before InitializeComponent so the XAML bindings find the view model as soon as
            // they are created.
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
