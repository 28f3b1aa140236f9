/*
 * Abstract base for TEM image acquisition activities that adds a defocus helper to the shared
 * acquisition base and defines two overridable defocus values. The image defocus is read from the
 * optics preset's settings, and the applied defocus defaults to that same value, so a subclass can
 * override either one independently.
 */
using System.Drawing;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.BusinessLogic.Utilities;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.Tasks.Util;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using Rendario.Types;

namespace Applications.Tomography.Tasks.AcquireImage
{
    public abstract class AcquireTemImageActivityBase : AcquireImageActivityBase
    {
        protected IAcquireImageWithDefocusHelper AcquireImageWithDefocusHelper { get; }

        protected AcquireTemImageActivityBase(ITomoActivityData tomoActivityData, IStatusUpdateService statusUpdateService,
                                              IMicroscopeConfigRepository microscopeConfigRepository, IPresetModeManager presetModeManager,
                                              IAcquireImageWithDefocusHelper acquireImageWithDefocusHelper) :
            base(tomoActivityData, statusUpdateService, microscopeConfigRepository, presetModeManager)
        {
            AcquireImageWithDefocusHelper = acquireImageWithDefocusHelper;
        }

        protected virtual double GetImageDefocusValue()
        {
            return GetSettingsForOpticsPreset().Optics.Defocus;
        }

        protected virtual double GetAppliedDefocusValue()
        {
            // A subclass that applies a defocus different from the one recorded for the image
            // overrides only this method.
            return GetImageDefocusValue();
        }
    }
}
