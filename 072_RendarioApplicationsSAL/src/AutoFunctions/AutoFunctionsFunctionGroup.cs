/*
 * Builds the three auto-function helpers (contrast and brightness, focus, stigmation) under the
 * object model root "Instrument.AutoFunctions" and exposes them through IAutoFunctions. Each
 * helper gets a child path such as "Instrument.AutoFunctions.AutoFocuses", together with the
 * session and the imaging group, which it uses to resolve object model objects and image data
 * sources.
 */
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.AutoFunctions
{
    public class AutoFunctionsFunctionGroup : FunctionGroup, IAutoFunctions
    {
        // object model name
        private const string autoFunctionsObjectModelName = "Instrument.AutoFunctions";
        private const string autoFocusObjectModelName = @"AutoFocuses";
        private const string autoGainOffsetsObjectModelName = @"AutoGainOffsets";
        private const string autoStigmationObjectModelName = @"AutoStigmators";

        // sal objects
        private AutoContrastBrightness autoContrastBrightness;
        private AutoFocus autoFocus;
        private AutoStigmation autoStigmation;

        #region Construction
        public AutoFunctionsFunctionGroup(SALConfiguration configuration, SessionInformation sessionInfo, IImaging imaging) : base(configuration, sessionInfo)
        {            
            // The helpers are created after the base constructor has run, and the Initialize
            // override is empty, so the three properties only return instances once construction
            // finishes.
            InitializeAutoFunctionsFunctionGroup(configuration, sessionInfo, imaging);
        }

        private void InitializeAutoFunctionsFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, IImaging imaging)
        {
            string autoContrastBrightnessObjectName = $"{autoFunctionsObjectModelName}.{autoGainOffsetsObjectModelName}";
            // Resolves to "Instrument.AutoFunctions.AutoGainOffsets".
            this.autoContrastBrightness = new AutoContrastBrightness(sessionInfo, imaging, autoContrastBrightnessObjectName);

            string autoFocusObjectName = $"{autoFunctionsObjectModelName}.{autoFocusObjectModelName}";
            this.autoFocus = new AutoFocus(sessionInfo, imaging, autoFocusObjectName);

            string autoStigmationObjectName = $"{autoFunctionsObjectModelName}.{autoStigmationObjectModelName}";
            this.autoStigmation = new AutoStigmation(sessionInfo, imaging, autoStigmationObjectName);            
        }
        #endregion                   

        /// <summary>
        /// Left empty because all setup happens in the constructor.
        /// </summary>
        protected override void Initialize()
        {

        }

        #region IAutoFunctions implementation        
        public IAutoContrastBrightness AutoContrastBrightness => this.autoContrastBrightness;

        public IAutoStigmation AutoStigmation => this.autoStigmation;

        /// <summary>
        /// Returns the AutoFocus instance built at construction; the property is never reassigned
        /// afterwards.
        /// </summary>
        public IAutofocus Autofocus => this.autoFocus;
        #endregion
    }
}
