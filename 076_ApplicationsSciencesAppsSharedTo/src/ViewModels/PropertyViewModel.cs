/*
 * Holds one reflected property for display: its type, its value, and a display name that
 * SplitCamelCase makes from the property name. OfflineConfigurationViewModel creates one of these
 * for each property of a configuration.
 */
using System;
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Infrastructure.Common.Extensions;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels
{
    public class PropertyViewModel : ViewModelBase
    {
        #region Public properties

        public Type Type
        {
            get => GetProperty<Type>();
            set => SetProperty(value);
        }

        public object Value
        {
            get => GetProperty<object>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Returns an empty string when Value is null, so reflected properties holding null display
        /// as empty.
        /// </summary>
        public string ValueAsString => Value?.ToString() ?? string.Empty;

        public string Name
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        #endregion //Public properties

        #region Constructors

        public PropertyViewModel(SynchronizationContext synchronizationContext, Type type, object value, string name)
            : base(synchronizationContext)
        {
            Type = type;
            Value = value;
            // Only the split name is stored, so any code that sorts or matches on Name sees the
            // split form, not the original identifier.
            Name = name.SplitCamelCase();
        }

        #endregion //Constructors
    }
}
