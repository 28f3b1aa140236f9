namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views
{
    using System.Windows.Controls.Ribbon;
    using Applications.SciencesAppsShared.UserInterfaceWpf.Common.Models;
    using ViewModels;

    /// <summary>
    /// Interaction logic for ToolsRibbonTabView.xaml
    /// </summary>
    public partial class ToolsRibbonTabView : RibbonTab, IRibbonTabOrder
    {
        #region Constructors

        /// <summary>
        /// Constructor to initialize view.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public ToolsRibbonTabView(ToolsViewModel viewModel)
        {
            DataContext = viewModel;

            InitializeComponent();

            // Order is get-only, so it can be set only in the constructor; placing it with the
            // service tab puts the Tools tab at the far end of the ribbon.
            Order = OrderTab.Service; //should be last tab so set with service tab.
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// <see cref="IRibbonTabOrder.Order"/>
        /// </summary>
        public OrderTab Order { get; }

        #endregion Properties
    }
}
