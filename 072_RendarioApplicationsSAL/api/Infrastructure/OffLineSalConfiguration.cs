// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// What the offline microscope offers, read from OffLineSalConfiguration.config beside the
    /// program (XML of this class): its electron beam modes, its gas injection ports by name and
    /// their settings. A new instance (no file) offers no ports.
    /// </summary>
    [Serializable]
    public class OffLineSalConfiguration
    {
        public OffLineSalConfiguration()
        {
            this.GasInjectionSettings = new GasInjectionSettings();
            this.GisNames = new List<string>();
            this.MGisNames = new List<string>();
        }

        /// <summary>Null where the file names none; the offline lens mode control then offers its own.</summary>
        public List<BeamModeDescriptor> ElectronBeamModes { get; set; }

        [XmlArrayItem("Name")]
        public List<string> GisNames { get; set; }

        [XmlArrayItem("Name")]
        public List<string> MGisNames { get; set; }

        public GasInjectionSettings GasInjectionSettings { get; set; }
    }
}
