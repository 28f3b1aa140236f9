using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Encapsulates construction of offline instrument (instruments without functional Microscope COM server).
    /// </summary>
    public class OfflineInstrumentFactory
    {
        /// <summary>
        /// Construct offline instrument
        /// </summary>
        /// <param name="configurationFileName">file name of <see cref="OfflineOmpConfiguration"/> file.</param>
        public static IInstrument CreateOfflineInstrument(string configurationFileName = null)
        {
            // A null file name is passed straight to Instrument, which decides how to handle it.
            return new Instrument(configurationFileName);
        }
    }
}
