// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>Configured settings of the gas injection systems.</summary>
    [Serializable]
    public class GasInjectionSettings
    {
        public GasInjectionSettings()
        {
            this.GisSettings = new GisSettings();
            this.MultiGISSettings = new MultiGisSettings();
        }

        public GisSettings GisSettings { get; set; }

        public MultiGisSettings MultiGISSettings { get; set; }
    }
}
