using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace Applications.EpuD.GeneralTem.UserInterface.Models
{
    /// <summary>
    /// The resolution rings drawn over a diffraction image: the rings and their centre.
    /// </summary>
    public interface IResolutionRingsDataModel : INotifyPropertyChanged
    {
        bool AreRingsEnabled { get; set; }

        Point? CenterPoint { get; set; }

        IEnumerable<IRingDataModel> RingsData { get; set; }
    }
}
