// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by the microscope implementation (MicroscopeImplBase): the function groups of the microscope.</summary>
    public interface IMicroscope
    {
        Beams.IBeams Beams { get; }

        GasInjection.IGasInjection GasInjection { get; }

        Imaging.IImaging Imaging { get; }

        Instrument.IInstrument Instrument { get; }

        InstrumentServices.IInstrumentServices InstrumentServices { get; }

        Positioning.IPositioning Positioning { get; }

        RetractableDevices.IRetractableDevices RetractableDevices { get; }

        Vacuum.IVacuum Vacuum { get; }
    }
}
