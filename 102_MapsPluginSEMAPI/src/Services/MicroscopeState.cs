/*
 * Forwards microscope queries to delegates the host supplies through RegisterStateReads. Until
 * then, each query throws NotImplementedException rather than returning a default value.
 */
using System;
using Maps.Plugin.SEM.API.Services.Interfaces;

namespace Maps.Plugin.SEM.API.Services;

public class MicroscopeState : IMicroscopeState
{
    /// <summary>
    /// These delegates stay null until RegisterStateReads runs.
    /// </summary>
    private Func<double> getCurrentElectronBeamVoltageInV;
    private Func<string> getMicroscopeModel;

    public double GetCurrentElectronBeamVoltageInV()
    {
        if (getCurrentElectronBeamVoltageInV == null)
        {
            throw new NotImplementedException("Missing injected implementation for the current electron beams voltage value in KV");
        }

        return getCurrentElectronBeamVoltageInV();
    }

    public string GetMicroscopeModel()
    {
        if (getMicroscopeModel == null)
        {
            throw new NotImplementedException("Missing injected implementation for retrieving the current microscope model");
        }

        return getMicroscopeModel();
    }

    /// <summary>
    /// Overwrites both delegates at once. Passing null for either puts that query back into the
    /// throwing state.
    /// </summary>
    public void RegisterStateReads(Func<double> getCurrentElectronBeamVoltageInV,
        Func<string> getMicroscopeModel)
    {
        this.getCurrentElectronBeamVoltageInV = getCurrentElectronBeamVoltageInV;
        this.getMicroscopeModel = getMicroscopeModel;
    }
}
