/*
 * Represents one category of system information: a display text, a WMI class name in Query, and
 * the objects last retrieved for it. SystemInfoViewModel runs the query and hands the result to
 * UpdateManagementObjectCollection. That method rebuilds ManagementObjectList with one
 * ManagementObjectViewModel for each returned object.
 */
using System.Collections.ObjectModel;
using System.Management;
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels
{
    public class SystemInfoItemViewModel : ViewModelBase
    {
        #region Public properties

        public string Text { get; }
        public string Query { get; }
        public ObservableCollection<ManagementObjectViewModel> ManagementObjectList { get; } = new ObservableCollection<ManagementObjectViewModel>();

        #endregion //Public properties

        #region Constructors

        public SystemInfoItemViewModel(SynchronizationContext synchronizationContext, string text, string query)
            : base(synchronizationContext)
        {
            Text = text;
            Query = query;
        }

        #endregion //Constructors

        #region Public methods

        public void UpdateManagementObjectCollection(ManagementObjectCollection collection)
        {
            // Clearing first means each refresh replaces the previous results, and an empty
            // collection leaves the list empty.
            ManagementObjectList.Clear();

            foreach (ManagementBaseObject managementObject in collection)
            {
                ManagementObjectList.Add(new ManagementObjectViewModel(SynchronizationContext, managementObject));
            }
        }

        #endregion //Public methods
    }
}
