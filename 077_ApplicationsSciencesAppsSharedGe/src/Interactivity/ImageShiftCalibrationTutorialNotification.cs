/*
 * Holds the state behind the tutorial window and is passed to it as the interaction context. The
 * constructor loads the pages from the builder and wires Next and Previous commands. Their enabled
 * state is re-queried after every change of SelectedTabIndex, whether the change comes from a
 * command or from a binding. The class also reports the window's closing to the non-modal dialog
 * state service and checks whether the user guideline file exists.
 */
using System.Collections.ObjectModel;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Constants;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Types.Helpers;
using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Interactivity
{
    public class ImageShiftCalibrationTutorialNotification : ViewModelBase, INotification
    {
        private readonly IDirectoryHelper _directoryHelper;
        private INonModalDialogWindowStateService _nonModalDialogWindowStateService;
        private int _selectedTabIndex;

        public ImageShiftCalibrationTutorialNotification(
            SynchronizationContext synchronizationContext,
            IDirectoryHelper directoryHelper,
            INonModalDialogWindowStateService nonModalDialogWindowStateService
            ) : base(synchronizationContext)
        {
            _directoryHelper = directoryHelper;
            _nonModalDialogWindowStateService = nonModalDialogWindowStateService;

            // The pages are built once per notification, so a window reused by the tutorial action
            // keeps the same page objects.
            Messages = new ObservableCollection<ImageShiftCalibrationTutorialPage>(ImageShiftCalibrationTutorialBuilder.BuildImageShiftCalibrationTutorial());
            // The CanGoNext and CanGoPrevious lambdas are only evaluated when the command
            // re-queries, which RefreshNavigationButtons triggers.
            NextPageCommand = CreateCommand(OnNextPage, () => CanGoNext);
            PreviousPageCommand = CreateCommand(OnPreviousPage, () => CanGoPrevious);
        }

        public ObservableCollection<ImageShiftCalibrationTutorialPage> Messages { get; set; }
        public IRelayCommand NextPageCommand { get; set; }
        public IRelayCommand PreviousPageCommand { get; set; }

        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                _selectedTabIndex = value;
                RaisePropertyChanged(nameof(SelectedTabIndex));
                // Refreshing inside the setter means a tab change made directly in the view also
                // updates the button states.
                RefreshNavigationButtons();
            }
        }

        /// <summary>
        /// Example: with 5 pages, Next is enabled on indices 0 to 3 and Previous on 1 to 4.
        /// </summary>
        public bool CanGoNext => SelectedTabIndex < ImageShiftCalibrationTutorialBuilder.NumberOfPages - 1;
        public bool CanGoPrevious => SelectedTabIndex > 0;
        public bool CanOpenUserGuideLinedPdf => _directoryHelper.FileExists(Paths.ImageShiftCalibrationUserGuidelineFile);
        private void OnPreviousPage()
        {
            // The decrement goes through the setter, so from index 0 the value is briefly -1 and
            // raises PropertyChanged before the clamp restores it to 0.
            SelectedTabIndex--;
            if (SelectedTabIndex < 0) { SelectedTabIndex = 0; }
            RefreshNavigationButtons();
        }

        private void OnNextPage()
        {
            // As with Previous, an overshoot past the last page is raised once and then clamped
            // back to NumberOfPages - 1.
            SelectedTabIndex++;
            if (SelectedTabIndex > ImageShiftCalibrationTutorialBuilder.NumberOfPages - 1) { SelectedTabIndex = ImageShiftCalibrationTutorialBuilder.NumberOfPages - 1; }
            RefreshNavigationButtons();
        }

        private void RefreshNavigationButtons()
        {
            PreviousPageCommand.RaiseCanExecuteChanged();
            NextPageCommand.RaiseCanExecuteChanged();
        }

        public string Title { get; set; }
        public object Content { get; set; }
        /// <summary>
        /// The dialog state service is told when the window closes.
        /// </summary>
        public void OnDialogClosed()
        {
            _nonModalDialogWindowStateService.NotifyDialogClosed();
        }
    }
}
