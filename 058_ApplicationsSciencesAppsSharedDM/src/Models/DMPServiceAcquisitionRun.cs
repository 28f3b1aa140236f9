using System;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models
{
    /// <summary>
    /// The acquisition run of the DMP service; it tells when the DMP server version it works with changes.
    /// </summary>
    public sealed class DMPServiceAcquisitionRun : IDMPServiceAcquisitionRun, IDMPServiceAcquisitionRunEvents
    {
        private Version dmpVersion;

        public event Action<Version> DMPVersionChanged;

        public IDMPServiceAcquisitionRunEvents Events => this;

        public Version DMPVersion
        {
            get => dmpVersion;
            set
            {
                if (Equals(dmpVersion, value))
                {
                    return;
                }

                dmpVersion = value;
                DMPVersionChanged?.Invoke(value);
            }
        }
    }
}
