namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.OfflineInstrument
{
    using UnifiedUI.Controls.Ribbon;

    using ViewModels;

    /// <summary>
    /// Partial class for my offline instrument ribbon group view ml.
    /// </summary>
    public partial class OfflineInstrumentRibbonGroupView
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OfflineInstrumentRibbonGroupView"/> class.
        /// </summary>
        /// <param name="viewModel">
        /// The view model.
        /// </param>
        public OfflineInstrumentRibbonGroupView(OfflineInstrumentViewModel viewModel)
        {
            // This is one of the two ribbon groups of the offline instrument task, and both bind
            // to the same view model type.
            DataContext = viewModel;
            InitializeComponent();
        }

        #endregion
    }
}
