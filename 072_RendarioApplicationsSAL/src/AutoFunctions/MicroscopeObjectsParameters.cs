/*
 * Thin typed bindings, each tying one object-model parameter, identified by a session and a full
 * object name, to an interface of the auto-focus or auto-stigmation features. Every class only
 * forwards its constructor arguments to a generic base: float, float with a Time quantity, integer
 * or boolean. Reading and writing the value therefore comes entirely from those bases. Changing a
 * class's base changes the value type seen through its interface.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.AutoFunctions
{
    #region AutoFocus objects
    /// <summary>
    /// A plain float, carried with no quantity unit.
    /// </summary>
    internal class AutoFocusAutoCalcRangeMultiple : ObjectModelParameterFloat, IAutoFocusAutoCalcRangeMultiple
    {      
        public AutoFocusAutoCalcRangeMultiple(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Uses the Time-typed float base, so the dwell time is exposed as a Time quantity rather than
    /// a bare number.
    /// </summary>
    internal class AutoFocusDwellTime : ObjectModelParameterFloat<Time>, IAutoFocusDwellTime
    {
        public AutoFocusDwellTime(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Integer-valued, so only whole counts can be set through this wrapper.
    /// </summary>
    internal class AutoFocusFocusPoints : ObjectModelParameterInteger, IAutoFocusFocusPoints
    {
        public AutoFocusFocusPoints(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Boolean flag bound by name like the other wrappers.
    /// </summary>
    internal class AutoFocusReuseCurrentDwell : ObjectModelParameterBoolean, IAutoFocusReuseCurrentDwell
    {
        public AutoFocusReuseCurrentDwell(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
    #endregion

    #region AutoStigmation Objects
    /// <summary>
    /// AutoStigmation binds this to "&lt;root&gt;.AutoStigmatorE.PerformFullSweep".
    /// </summary>
    internal class AutoStigmationPerformFullSweep : ObjectModelParameterBoolean, IAutoStigmationPerformFullSweep
    {
        public AutoStigmationPerformFullSweep(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class AutoStigmationUseCurrentStigAsCenter : ObjectModelParameterBoolean, IAutoStigmationUseCurrentStigAsCenter
    {
        public AutoStigmationUseCurrentStigAsCenter(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class AutoStigmationReuseCurrentDwell : ObjectModelParameterBoolean, IAutoStigmationReuseCurrentDwell
    {
        public AutoStigmationReuseCurrentDwell(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Integer count, bound by AutoStigmation to "AutoStigmatorE.StigPointsFine".
    /// </summary>
    internal class AutoStigmationStigmationPointsFine : ObjectModelParameterInteger, IAutoStigmationStigmationPointsFine
    {
        public AutoStigmationStigmationPointsFine(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Float base, bound by AutoStigmation to "AutoStigmatorE.AutoCalcRangeMultipleFine".
    /// </summary>
    internal class AutoStigmationFineRangeMultiplier : ObjectModelParameterFloat, IAutoStigmationFineRangeMultiplier
    {
        public AutoStigmationFineRangeMultiplier(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Bound by AutoStigmation to "AutoStigmatorE.StigPoints" despite the focus-points name.
    /// </summary>
    internal class AutoStigmationFocusPoints : ObjectModelParameterInteger, IAutoStigmationFocusPoints
    {
        public AutoStigmationFocusPoints(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Time-typed like the autofocus dwell time, bound to "AutoStigmatorE.DwellTime".
    /// </summary>
    internal class AutoStigmationDwellTime : ObjectModelParameterFloat<Time>, IAutoStigmationDwellTime
    {
        public AutoStigmationDwellTime(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class AutoStigmationAutoCalcRangeMultiple : ObjectModelParameterFloat, IAutoStigmationAutoCalcRangeMultiple
    {
        public AutoStigmationAutoCalcRangeMultiple(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
    #endregion
}
