// Stand-in for the detector converter of the outside metadata converters library: maps the metadata server's detector values to the quantified metadata's.
using Rendario.Common.gen.Metadata;

namespace Rendario.Common.Metadata.MetadataQuantifiedConverters.FromComMetadata
{
    public static class DetectorsConverter
    {
        public static ShutterState ToShutterState(AnalyticalDetector_ShutterState shutterState)
        {
            switch (shutterState)
            {
                case AnalyticalDetector_ShutterState.AnalyticalDetector_ShutterState_Opening:
                    return ShutterState.Opening;
                case AnalyticalDetector_ShutterState.AnalyticalDetector_ShutterState_Closing:
                    return ShutterState.Closing;
                case AnalyticalDetector_ShutterState.AnalyticalDetector_ShutterState_Opened:
                    return ShutterState.Opened;
                case AnalyticalDetector_ShutterState.AnalyticalDetector_ShutterState_Closed:
                    return ShutterState.Closed;
                default:
                    return ShutterState.Unknown;
            }
        }
    }
}
