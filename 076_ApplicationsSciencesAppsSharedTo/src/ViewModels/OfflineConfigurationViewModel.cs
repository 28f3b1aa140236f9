/*
 * Presents one loaded offline configuration as its product name, the file it came from, and a
 * sorted list of PropertyViewModel entries. There is one entry per public property of the
 * configuration object, read by reflection. The list is built once in the constructor and is not
 * refreshed afterwards.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Rendario.Applications.Common.Omp.Offline;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels
{
    public class OfflineConfigurationViewModel : ViewModelBase
    {
        private OfflineOmpConfiguration OfflineOmpConfiguration { get; }
        public string ConfigurationName { get; }
        public string ConfigurationFile { get; }
        public ObservableCollection<PropertyViewModel> Properties { get; private set; } = new ObservableCollection<PropertyViewModel>();

        public OfflineConfigurationViewModel(SynchronizationContext synchronizationContext, OfflineOmpConfiguration offlineOmpConfiguration, string name) : base(synchronizationContext)
        {
            OfflineOmpConfiguration = offlineOmpConfiguration;
            ConfigurationFile = name;
            ConfigurationName = OfflineOmpConfiguration.ProductName;
            InitializePropertyList();
        }

        private void InitializePropertyList()
        {
            // GetType gives the runtime type, so properties declared on a derived configuration
            // class are listed too.
            var properties = OfflineOmpConfiguration.GetType().GetProperties();
            var converted = properties.Select(property =>
                new PropertyViewModel(SynchronizationContext, property.PropertyType, property.GetValue(OfflineOmpConfiguration), property.Name))
                .ToList();
            // The sort uses PropertyViewModel.Name, which holds the split form of the name rather
            // than the raw property name.
            Properties = new ObservableCollection<PropertyViewModel>(converted.OrderBy(x => x.Name));
        }
    }
}
