namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.SystemInfo
{
    using System.Windows.Controls.Ribbon;

    using UnifiedUI.Controls.Ribbon;
    using ViewModels;

    /// <summary>
    /// An instance of this interface represents the Control-Ribbon for the System-Information.
    /// </summary>
    public partial class SystemInfoRibbonGroupView
    {
        /// <summary>
        /// Executes a constructor.
        /// </summary>
        /// <param name="viewModel">Corresponding ViewModel instance.</param>
        public SystemInfoRibbonGroupView(SystemInfoViewModel viewModel)
        {
            // This ribbon group takes the same SystemInfoViewModel type as the task item and main
            // view, so its commands bind to it too.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
