/*
 * Wraps one WMI management object for display: the constructor reads the object's Caption property
 * into Caption and copies its properties into PropertyDataList, skipping any whose value is null.
 * SystemInfoItemViewModel creates one of these for each object a query returns.
 */
using System.Collections.Generic;
using System.Management;
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels
{
    public class ManagementObjectViewModel : ViewModelBase
    {
        #region Public properties

        public string Caption
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// A plain list that raises no change notifications; it is filled once, inside the
        /// constructor.
        /// </summary>
        public IList<PropertyData> PropertyDataList { get; } = new List<PropertyData>();

        #endregion //Public properties

        #region Constructors

        public ManagementObjectViewModel(SynchronizationContext synchronizationContext, ManagementBaseObject managementBaseObject)
            : base(synchronizationContext)
        {
            Caption = managementBaseObject.Properties["Caption"].Value.ToString();
            UpdatePropertyDataList(managementBaseObject.Properties);
        }

        #endregion //Constructors

        #region Private methods

        private void UpdatePropertyDataList(PropertyDataCollection propertyDataList)
        {
            // Clearing first makes the method replace the list rather than append to it if it is
            // called again.
            PropertyDataList.Clear();
            foreach (PropertyData propertyData in propertyDataList)
            {
                if (propertyData.Value != null)
                {
                    PropertyDataList.Add(propertyData);
                }
            }
        }

        #endregion //Private methods
    }
}
