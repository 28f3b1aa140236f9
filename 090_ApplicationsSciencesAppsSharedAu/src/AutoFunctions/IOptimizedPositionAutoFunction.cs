using System;
using System.Collections.Generic;
using System.Windows;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizedPosition;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.AutoFunctions
{
    /// <summary>
    /// The optimized position auto-function: its measurement runs at a preset, tells its start and end, hands on its
    /// images and graph, and the optimized position it finds.
    /// </summary>
    public interface IOptimizedPositionAutoFunction
    {
        event EventHandler Started;

        event EventHandler Stopped;

        event EventHandler Completed;

        event EventHandler<CommunicateImageEventArgs> ImageAvailable;

        event EventHandler<Rendario.EventArgs<ICollection<Point>>> GraphUpdated;

        event EventHandler<double> UpdateOptimizedPosition;

        /// <summary>
        /// The measurement of the current (or last) run; null before the first.
        /// </summary>
        OptimizedPositionMeasurementTask Task { get; }

        void Start(string presetName, MicroscopeSettings microscopeSettings, ImageFiltersSettings imageFiltersSettings);

        void Stop();
    }
}
