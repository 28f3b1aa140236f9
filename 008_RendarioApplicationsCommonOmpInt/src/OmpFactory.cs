namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Holds the one instrument of the process: whoever creates it (online or offline) sets it
    /// here, and everything else reads it from here.
    /// </summary>
    public static class OmpFactory
    {
        private static readonly object _sync = new object();
        private static IInstrument _instrument;

        /// <summary>
        /// The instrument that was set, or null before one is set.
        /// </summary>
        public static IInstrument Instrument
        {
            get
            {
                lock (_sync)
                {
                    return _instrument;
                }
            }
        }

        public static bool IsInstrumentCreated => Instrument != null;

        public static void SetInstrument(IInstrument instrument)
        {
            lock (_sync)
            {
                _instrument = instrument;
            }
        }

        /// <summary>
        /// Disposes the instrument that was set, when it is disposable, and forgets it.
        /// </summary>
        public static void DisposeInstrument()
        {
            IInstrument instrument;
            lock (_sync)
            {
                instrument = _instrument;
                _instrument = null;
            }

            (instrument as System.IDisposable)?.Dispose();
        }
    }
}
