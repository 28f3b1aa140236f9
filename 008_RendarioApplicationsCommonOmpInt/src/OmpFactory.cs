namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Holds the one instrument of the process. The program creates the instrument (online or
    /// offline) and hands it in with <see cref="SetInstrument"/>.
    /// </summary>
    public static class OmpFactory
    {
        private static IInstrument _instrument;

        public static IInstrument Instrument =>
            _instrument ?? throw new System.InvalidOperationException("The instrument has not been created.");

        public static bool IsInstrumentCreated => _instrument != null;

        public static void SetInstrument(IInstrument instrument)
        {
            _instrument = instrument;
        }

        public static void DisposeInstrument()
        {
            (_instrument as System.IDisposable)?.Dispose();
            _instrument = null;
        }
    }
}
