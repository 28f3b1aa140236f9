// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>The configured settings of each beam, by beam type; a beam with none configured gets empty settings.</summary>
    [Serializable]
    public class BeamSettingsCollection
    {
        public BeamSettingsCollection()
        {
            this.Beams = new List<BeamSettingsEntry>();
        }

        [XmlElement("Beam")]
        public List<BeamSettingsEntry> Beams { get; set; }

        public IBeamSettings this[BeamType beamType]
        {
            get
            {
                var entry = this.Beams?.FirstOrDefault(b => b.BeamType == beamType);
                return entry != null ? entry.Settings : new BeamSettings();
            }
        }
    }

    /// <summary>The settings of one beam in the configuration.</summary>
    [Serializable]
    public class BeamSettingsEntry
    {
        [XmlAttribute]
        public BeamType BeamType { get; set; }

        public BeamSettings Settings { get; set; }
    }
}
