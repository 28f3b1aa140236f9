/*
 * Offers five fixed WMI categories and loads the objects of whichever one is selected. Setting the
 * selection runs the property callback, which queries WMI through SystemInfoRetriever and fills
 * that item's object list. Results are fetched again each time the selection changes rather than
 * loaded all at once.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Utils;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels
{
    public class SystemInfoViewModel : ActiveAwareViewModelBase
    {
        private IStatusUpdateService StatusUpdateService { get; }
        /// <summary>
        /// Assigned in InitializeSystemInfoItems during construction; its setter raises no change
        /// notification.
        /// </summary>
        public ObservableCollection<SystemInfoItemViewModel> SystemInfoItems { get; set; }

        public SystemInfoItemViewModel SelectedSystemInfoItemViewModel
        {
            get => GetProperty<SystemInfoItemViewModel>();
            set => SetProperty(value, args => UpdatePropertyData(args.Item2));
        }

        #region Constructors

        public SystemInfoViewModel(SynchronizationContext synchronizationContext, IStatusUpdateService statusUpdateService)
            : base(synchronizationContext)
        {
            StatusUpdateService = statusUpdateService.ThrowWhenNull();
            InitializeSystemInfoItems();
        }

        #endregion //Constructors

        #region Private methods

        private void InitializeSystemInfoItems()
        {
            SystemInfoItems = new ObservableCollection<SystemInfoItemViewModel>
            {
                new SystemInfoItemViewModel(SynchronizationContext,"Computer System", "Win32_ComputerSystem"),
                new SystemInfoItemViewModel(SynchronizationContext,"Operating System", "Win32_OperatingSystem"),
                new SystemInfoItemViewModel(SynchronizationContext,"Disk Drive", "Win32_DiskDrive"),
                new SystemInfoItemViewModel(SynchronizationContext,"Network Adapter", "Win32_NetworkAdapter"),
                new SystemInfoItemViewModel(SynchronizationContext,"Mapped Disk", "Win32_MappedLogicalDisk"),
            };
            // Setting the first item here triggers the same load as a user selection, so
            // construction already runs one WMI query.
            SelectedSystemInfoItemViewModel = SystemInfoItems.FirstOrDefault();
        }

        private void UpdatePropertyData(SystemInfoItemViewModel systemInfoItemViewModel)
        {
            try
            {
                // The query text comes from SelectedSystemInfoItemViewModel, while the results go
                // to the item passed in.
                systemInfoItemViewModel.UpdateManagementObjectCollection(
                    SystemInfoRetriever.GetInformation(SelectedSystemInfoItemViewModel.Query));
            }
            catch (Exception exception)
            {
                // If the query fails, the item's previous list stays as it was; if the update
                // fails midway, the list may be left partly filled.
                StatusUpdateService.ReportError($"System information retrieval failed: {exception.Message}");
            }
        }

        #endregion //Private methods
    }
}
