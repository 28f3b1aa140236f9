namespace Rendario.Applications.Common.Omp.Interface.Simulation
{
    /// <summary>
    /// Tells whether the application drives a simulated microscope: the instrument that the
    /// factory holds is the offline one.
    /// </summary>
    public static class SimulationMode
    {
        public static bool IsApplicationInSimulation() => OmpFactory.IsInstrumentCreated && OmpFactory.Instrument.IsOffline;
    }
}
