// Stands in for the Maps host's project layer: its id, its applied shifts, its property changes and its removal from the project.
using System;
using System.ComponentModel;
using Rendario.Applications.SAL;

namespace Rendario.Applications.Perseus.Project
{
    public interface ILayer : INotifyPropertyChanged
    {
        Guid Guid { get; }

        /// <summary>The sum of the stage shifts applied to the layer.</summary>
        Position AggregatedTransform { get; }

        /// <summary>Raised when the layer is removed from its project.</summary>
        event EventHandler Destroyed;
    }
}
