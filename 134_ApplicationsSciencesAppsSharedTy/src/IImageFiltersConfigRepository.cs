/*
 * Extends the configuration repository with image filter settings looked up by preset name and an
 * event for filter setting changes.
 */
using Rendario.Applications.Common.Services;
using System;

namespace Applications.SciencesAppsShared.Types
{
    public interface IImageFiltersConfigRepository: IConfigRepository
    {
        event EventHandler FilterSettingsChanged;
        ImageFiltersSettings GetSettingsForPreset(string presetName);
    }
}
