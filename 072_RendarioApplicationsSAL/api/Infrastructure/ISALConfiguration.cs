// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>Implemented by SALConfiguration.</summary>
    public interface ISALConfiguration
    {
        ConnectionSettings ConnectionSettings { get; }

        BeamSettingsCollection BeamSettingsCollection { get; }

        GasInjectionSettings GasInjectionSettings { get; }

        PositioningSettings PositioningSettings { get; }

        bool EnableDCFIWithCVL { get; }
    }
}
