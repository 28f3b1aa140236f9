using Applications.SciencesAppsShared.Types.Enums;
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// Reads the state of the instrument that the program works on.
    /// </summary>
    public static class MicroscopeServiceHelpers
    {
        /// <summary>
        /// Stem when the column of the instrument runs in STEM mode, otherwise Tem (also when no
        /// instrument has been created).
        /// </summary>
        public static OperatingMode GetOperatingMode()
        {
            if (!OmpFactory.IsInstrumentCreated)
            {
                return OperatingMode.Tem;
            }
            return OmpFactory.Instrument.Column.Mode.ColumnOperatingMode == Rendario.SharedObjects.ColumnOperatingMode.STEM ? OperatingMode.Stem : OperatingMode.Tem;
        }

        /// <summary>
        /// Whether the instrument is of the Tundra family (false when no instrument has been created).
        /// </summary>
        public static bool IsTundraSystem()
        {
            return OmpFactory.IsInstrumentCreated && OmpFactory.Instrument.Configuration.ProductFamily == MicroscopeType.Tundra;
        }
    }
}
