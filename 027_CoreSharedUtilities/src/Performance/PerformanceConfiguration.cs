/*
 * Settings for performance measurements: a switch that is off by default, and an output folder
 * that defaults to the current directory.
 */
namespace Core.Shared.Utilities.Performance
{
    public sealed class PerformanceConfiguration
    {
        private const string DefaultPerformanceFolder = ".";

        public bool EnablePerformanceMeasurements { get; set; }
        
        public string PerformanceFolder { get; set; } = DefaultPerformanceFolder;
    }
}
