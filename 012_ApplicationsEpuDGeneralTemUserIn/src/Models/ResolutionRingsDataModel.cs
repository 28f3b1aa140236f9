/*
 * Holds the resolution ring state with change notification. Every setter goes through Set, which
 * stores the value and raises PropertyChanged with the property's name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Applications.EpuD.GeneralTem.UserInterface.Models
{
    public class ResolutionRingsDataModel : IResolutionRingsDataModel
    {
        private bool _areRingsEnabled;
        private Point? _centerPoint;
        private IEnumerable<IRingDataModel> _ringsData;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool AreRingsEnabled
        {
            get => _areRingsEnabled;
            set => Set(ref _areRingsEnabled, value);
        }

        public Point? CenterPoint
        {
            get => _centerPoint;
            set => Set(ref _centerPoint, value);
        }

        public IEnumerable<IRingDataModel> RingsData
        {
            get => _ringsData;
            set => Set(ref _ringsData, value);
        }

        /// <summary>
        /// The event is raised even when the new value equals the old one, so listeners see every
        /// assignment. CallerMemberName supplies the calling property's name.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
