using System;

using Rendario.Applications.SAL;
using Rendario.Applications.SAL.AutoFunctions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Imaging;

namespace Rendario.Applications.SAL.AutoFunctions
{
    /// <summary>
    /// Class containing object model handler for OMObject_Automation.AutoContBrightness.Action
    /// </summary>
    internal class OMObjectAutoContrastBrightnessAction : ObjectModelAction
    {
        /// <summary>
        /// All behaviour is in the base class. This type only fixes which object name the action is
        /// bound to.
        /// </summary>
        public OMObjectAutoContrastBrightnessAction(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Defines auto focussing range multiple level data access
    /// </summary>
    internal class AutoFocusAutoCalcRangeMultiple : ObjectModelParameterFloat, IAutoFocusAutoCalcRangeMultiple
    {
        /// <summary>
        /// The parameter classes below add nothing to their base. The base type picks the value
        /// kind: float, integer, boolean or Time quantity.
        /// </summary>
        public AutoFocusAutoCalcRangeMultiple(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Defines auto focussing dwell time data access
    /// </summary>
    internal class AutoFocusDwellTime : ObjectModelParameterFloat<Rendario.Common.Quantities.Time>, IAutoFocusDwellTime
    {
        /// <summary>
        /// The generic base gives this dwell time a Time quantity, whereas the range multiples stay
        /// plain floats.
        /// </summary>
        public AutoFocusDwellTime(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Defines auto focussing focusing points data access
    /// </summary>
    internal class AutoFocusFocusPoints : ObjectModelParameterInteger, IAutoFocusFocusPoints
    {
        public AutoFocusFocusPoints(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Defines auto focussing reuse current dwell time setting data access
    /// </summary>
    internal class AutoFocusReuseCurrentDwell : ObjectModelParameterBoolean, IAutoFocusReuseCurrentDwell
    {
        public AutoFocusReuseCurrentDwell(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Defines auto stigmation perform full sweep setting data access
    /// </summary>
    internal class AutoStigmationPerformFullSweep : ObjectModelParameterBoolean, IAutoStigmationPerformFullSweep
    {
        public AutoStigmationPerformFullSweep(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Defines auto stigmation use current stigmation as center setting data access
    /// </summary>
    internal class AutoStigmationUseCurrentStigAsCenter : ObjectModelParameterBoolean, IAutoStigmationUseCurrentStigAsCenter
    {
        public AutoStigmationUseCurrentStigAsCenter(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Defines auto stigmation reuse current dwell time setting data access
    /// </summary>
    internal class AutoStigmationReuseCurrentDwell : ObjectModelParameterBoolean, IAutoStigmationReuseCurrentDwell
    {
        public AutoStigmationReuseCurrentDwell(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Defines auto stigmentation stigmentation points data access
    /// </summary>
    internal class AutoStigmationStigmationPointsFine : ObjectModelParameterInteger, IAutoStigmationStigmationPointsFine
    {
        public AutoStigmationStigmationPointsFine(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Defines auto stigmentation fine autocalc range multiple data access
    /// </summary>
    internal class AutoStigmationFineRangeMultiplier : ObjectModelParameterFloat, IAutoStigmationFineRangeMultiplier
    {
        public AutoStigmationFineRangeMultiplier(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Defines auto stigmentation focusing points data access
    /// </summary>
    internal class AutoStigmationFocusPoints : ObjectModelParameterInteger, IAutoStigmationFocusPoints
    {
        public AutoStigmationFocusPoints(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Defines auto stigmentation dwell time data access
    /// </summary>
    internal class AutoStigmationDwellTime : ObjectModelParameterFloat<Rendario.Common.Quantities.Time>, IAutoStigmationDwellTime
    {
        /// <summary>
        /// Same Time-typed base as the autofocus dwell time, so both expose dwell values in the
        /// same unit type.
        /// </summary>
        public AutoStigmationDwellTime(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Defines auto stigmentation autocalc range multiple data access
    /// </summary>
    internal class AutoStigmationAutoCalcRangeMultiple : ObjectModelParameterFloat, IAutoStigmationAutoCalcRangeMultiple
    {
        /// <summary>
        /// The interface is what the stigmation class above hands out. Swapping the base type
        /// changes the value kind callers see.
        /// </summary>
        public AutoStigmationAutoCalcRangeMultiple(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
