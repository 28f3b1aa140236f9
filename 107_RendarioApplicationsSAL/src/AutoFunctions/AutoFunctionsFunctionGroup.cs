using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Imaging;
using Rendario.Common.Metadata;


namespace Rendario.Applications.SAL.AutoFunctions
{
    /// <summary>
    /// Implementation of the Tools function group.
    /// </summary>    
    /// <include file='MicroscopeImplementationXmlCommentSource.xml' path='Rendario.Applications.Sal/MicroscopeImplementationXmlCommentSource/OffLineAPI/Class[@name="AutoFunctionsFunctionGroup"]/*'/>
    public class AutoFunctionsFunctionGroup : FunctionGroup, IAutoFunctions
    {
        #region Object Model Constants
        /// <summary>Object Model name of the AutoFunctions class.</summary>
        private const string autoFunctionsObjectModelName = "Instrument.AutoFunctions";

        /// <summary>Object Model name of the property.</summary>
        private const string autoFocusObjectModelName = "AutoFocuses";

		/// <summary>Object Model name of the property.</summary>
		private const string autoGainOffsetsObjectModelName = "AutoGainOffsets";

        /// <summary>Object Model name of the property.</summary>
        private const string autoStigmationObjectModelName = "AutoStigmators";

        /// <summary>Object Model name of the property.</summary>
        private const string autoFocusCalcRangeMultipleObjectModelName = "AutoFocusE.AutoCalcRangeMultiple";

        /// <summary>Object Model name of the property.</summary>
        private const string autoFocusdwellTimeObjectModelName = "AutoFocusE.DwellTime";

        /// <summary>Object Model name of the property.</summary>
        private const string autoFocusfocusPointsObjectModelName = "AutoFocusE.FocusPoints";

        /// <summary>Object Model name of the property.</summary>
        private const string autoFocusReuseCurrentDwellObjectModelName = "AutoFocusE.ReuseCurrentDwell";

        /// <summary>Object Model name of the property.</summary>
        private const string autoStigPerformFullSweepObjectModelName = "AutoStigmatorE.PerformFullSweep";

        /// <summary>Object Model name of the property.</summary>
        private const string autoStigUseCurrentStigAsCenterObjectModelName = "AutoStigmatorE.UseCurrentStigAsCenter";

       /// <summary>Object Model name of the property.</summary>
        private const string autoStigdwellTimeObjectModelName = "AutoStigmatorE.DwellTime";
        
       /// <summary>Object Model name of the property.</summary>
        private const string autoStigCalcRangeMultipleObjectModelName = "AutoStigmatorE.AutoCalcRangeMultiple";

       /// <summary>Object Model name of the property.</summary>
        private const string autoStigfocusPointsObjectModelName = "AutoStigmatorE.StigPoints";

       /// <summary>Object Model name of the property.</summary>
        private const string autoStigAutoCalcRangeMultipleFineObjectModelName = "AutoStigmatorE.AutoCalcRangeMultipleFine";

       /// <summary>Object Model name of the property.</summary>
        private const string autoStigStigPointsFineObjectModelName = "AutoStigmatorE.StigPointsFine";

       /// <summary>Object Model name of the property.</summary>
        private const string autoStigReuseCurrentDwellObjectModelName = "AutoStigmatorE.ReuseCurrentDwell";

        #endregion

        #region Private Fields

        /// <summary>
        /// These three fields are assigned only in InitializeAutoFunctionsFunctionGroup, and the
        /// matching properties are null if that method has not run.
        /// </summary>
        private AutoContrastBrightness autoContrastBrightness;
		private AutoFocus autoFocus;
		private AutoStigmation autoStigmation;
        #endregion

        /// <summary>
        /// Constructs the auto functions function group and initializes its components.
        /// </summary>
        /// <param name="configuration">SAL's Configuration</param>
        /// <param name="sessionInfo">Information regarding the current session.</param>
        /// <param name="imaging">An instance of Imaging.</param>
        public AutoFunctionsFunctionGroup(SALConfiguration configuration, SessionInformation sessionInfo, IImaging imaging)
            : base(configuration, sessionInfo)
        {
            // The constructor runs initialization once; the method is public, so calling it again
            // replaces all three children with new instances.
            InitializeAutoFunctionsFunctionGroup(configuration, sessionInfo, imaging);
        }

        /// <summary>
        /// This function will call  functions to initialize each of the components of the Auto Function class.
        /// </summary>
        /// <param name="configuration">SAL's Configuration</param>
        /// <param name="sessionInfo">The function to indicate to Ads and the Object Model, that information regarding the current session is required.</param>
        /// <param name="imaging">An instance of Imaging, so that a requested frame can be regenerated here.</param>
        public void InitializeAutoFunctionsFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, IImaging imaging)
        {
            // Contrast and brightness needs no session or object name; the configuration and
            // imaging arguments are not used.
            autoContrastBrightness = new AutoContrastBrightness();
            // This produces "Instrument.AutoFunctions.AutoFocuses", and AutoFocus then appends its
            // own "AutoFocusE.*" suffixes.
            string autoFocusObjectName = string.Format("{0}.{1}", autoFunctionsObjectModelName, autoFocusObjectModelName);
            autoFocus = new AutoFocus(sessionInfo, autoFocusObjectName);
            // This produces "Instrument.AutoFunctions.AutoStigmators"; the AutoStigmatorE
            // constants above are not used by this class.
            string autoStigmationObjectName = string.Format("{0}.{1}", autoFunctionsObjectModelName, autoStigmationObjectModelName);
            autoStigmation = new AutoStigmation(sessionInfo, autoStigmationObjectName);
        }

        #region Readonly Properties

        #region Implementation IAutoFunctions

        /// <inheritdoc/>
        public IAutoContrastBrightness AutoContrastBrightness { get { return autoContrastBrightness; } }

        /// <inheritdoc/>
        public IAutoStigmation AutoStigmation { get { return autoStigmation; } }

        /// <inheritdoc/>
        public IAutofocus Autofocus { get { return autoFocus; } }

        #endregion

        #endregion

    }
}
