/*
 * Plain data holder for an atlas alignment: a timestamp, a rotation, an X/Y translation, and
 * optics and camera settings that stay null unless assigned.
 */
using System;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.AtlasImport
{
    public class AtlasAlignmentDto
    {
        public DateTime TimeStamp { get; set; }

        public double Rotation { get; set; }

        public double TranslationX { get; set; }

        public double TranslationY { get; set; }

        public OpticsSettingsDto Optics { get; set; }

        public CameraSettingsDto Camera { get; set; }
    }
}
