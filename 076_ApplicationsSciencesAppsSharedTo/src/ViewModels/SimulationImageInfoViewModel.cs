/*
 * Holds one test-image iterator name and the folder it reads images from, and pushes that pair to
 * TestImageIteratorHelper whenever the folder changes. The update command opens a Windows Forms
 * folder dialog that starts at the current Location and stores any folder the user chooses. It
 * then pushes the pair again and reports the update through the status service.
 */
using System.Threading;
using System.Windows.Forms;
using Applications.SciencesAppsShared.InfrastructureWpf.Interactivity;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation;
using Rendario.Applications.Common.Services;
using Prism.Interactivity.InteractionRequest;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels
{
    public class SimulationImageInfoViewModel : ViewModelBase
    {
        private IStatusUpdateService StatusUpdateService { get; }
        public IRelayCommand UpdateIteratorLocationCommand { get; }
        public InteractionRequest<FolderBrowseConfirmation> SelectFolderInteractionRequest { get; }

        #region Public properties

        public string Iterator
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Location
        {
            get => GetProperty<string>();
            set
            {
                // The callback reads Iterator, so when both properties are set, as in an object
                // initializer, Iterator has to be assigned first.
                SetProperty(value, args =>
                {
                    TestImageIteratorHelper.UpdateTestImageIterator(Iterator, Location);
                });
            }
        }

        #endregion //Public properties

        #region Constructors

        public SimulationImageInfoViewModel(SynchronizationContext synchronizationContext, IStatusUpdateService statusUpdateService)
            : base(synchronizationContext)
        {
            StatusUpdateService = statusUpdateService.ThrowWhenNull();
            UpdateIteratorLocationCommand = CreateCommand(UpdateIteratorLocation);
            SelectFolderInteractionRequest = new InteractionRequest<FolderBrowseConfirmation>();
        }

        #endregion //Constructors

        #region Private methods

        private void UpdateIteratorLocation()
        {
            // UpdateTestImageIterator runs even when the dialog is cancelled, so the unchanged
            // pair is sent again and the update is still reported.
            SelectFolder();
            UpdateTestImageIterator();
        }

        private void SelectFolder()
        {
            // The using block disposes the dialog once it has closed.
            using (var folderBrowserDialog = new FolderBrowserDialog
            {
                SelectedPath = Location
            })
            {
                var result = folderBrowserDialog.ShowDialog();
                // A cancelled dialog or a blank path leaves Location, and so the iterator's
                // folder, unchanged.
                var success = result == DialogResult.OK && !string.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath);
                if (success)
                {
                    Location = folderBrowserDialog.SelectedPath;
                }
            }
        }

        private void UpdateTestImageIterator()
        {
            TestImageIteratorHelper.UpdateTestImageIterator(Iterator, Location);
            // The status message names only the iterator, not its folder.
            StatusUpdateService.ReportStatus($"Iterator {Iterator} updated.");
        }

        #endregion //Private methods
    }
}
