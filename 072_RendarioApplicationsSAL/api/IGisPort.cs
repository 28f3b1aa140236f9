// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by GisPort, GisPortCollection, MultiGisPort.</summary>
    public interface IGisPort
    {
        IGisNeedle Needle { get; }
        string GasType { get; }
        string Name { get; }
        IGisPurge Purge { get; }
        GisValveState State { get; }
        void Open();
        void Close();
        void EnableTemperatureControl();
        void DisableTemperatureControl();
        bool IsTemperatureAtSetPoint { get; }
        Temperature Temperature { get; }
    }
}
