using System;
using System.Collections.Generic;

using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Imaging;

namespace Rendario.Applications.SAL.AutoFunctions
{
    /// <summary>
    /// AutoStigmation provides access to autostigmation related settings
    /// </summary>
    internal class AutoStigmation : IAutoStigmation
    {
        /// <summary>
        /// Each name is appended to the object name given to the constructor, joined by a dot, to
        /// address one sub-object. For a base name "B", the dwell time sub-object becomes
        /// "B.AutoStigmatorE.DwellTime".
        /// </summary>
        private const string autoStigPerformFullSweepObjectModelName = @"AutoStigmatorE.PerformFullSweep";
        private const string autoStigUseCurrentStigAsCenterObjectModelName = @"AutoStigmatorE.UseCurrentStigAsCenter";
        private const string autoStigdwellTimeObjectModelName = @"AutoStigmatorE.DwellTime";
        private const string autoStigCalcRangeMultipleObjectModelName = @"AutoStigmatorE.AutoCalcRangeMultiple";
        private const string autoStigfocusPointsObjectModelName = @"AutoStigmatorE.StigPoints";
        private const string autoStigAutoCalcRangeMultipleFineObjectModelName = @"AutoStigmatorE.AutoCalcRangeMultipleFine";
        private const string autoStigStigPointsFineObjectModelName = @"AutoStigmatorE.StigPointsFine";
        private const string autoStigReuseCurrentDwellObjectModelName = @"AutoStigmatorE.ReuseCurrentDwell";

        private readonly string autoStigmationObjectName;
        private readonly ISessionInformation sessionInfo;

        #region AutoStigmation state
        /// <summary>
        /// Auto stigmation PerformFulllSweep state object
        /// </summary>
        private IAutoStigmationPerformFullSweep autoStigPerformFullSweepObjectModelObject;

        /// <summary>
        /// Auto stigmation UseCurrentStigAsCenter state object
        /// </summary>
        private IAutoStigmationUseCurrentStigAsCenter autoStigUseCurrentStigAsCenterObjectModelObject;

        /// <summary>
        /// Auto stigmation DwellTime state object
        /// </summary>
        private IAutoStigmationDwellTime autoStigdwellTimeObjectModelObject;
        /// <summary>
        /// Auto stigmation CalcRangeMultiple state object
        /// </summary>
        private IAutoStigmationAutoCalcRangeMultiple autoStigCalcRangeMultipleObjectModelObject;
        /// <summary>
        /// Auto stigmation focusPoints state object
        /// </summary>
        private IAutoStigmationFocusPoints autoStigfocusPointsObjectModelObject;
        /// <summary>
        /// Auto stigmation AutoCalcRangeMultiple fine state object
        /// </summary>
        private IAutoStigmationFineRangeMultiplier autoStigAutoCalcRangeMultipleFineObjectModelObject;
        /// <summary>
        /// Auto stigmation stigPoints fine state object
        /// </summary>
        private IAutoStigmationStigmationPointsFine autoStigStigPointsFineObjectModelObject;
        /// <summary>
        /// Auto stigmation ReuseCurrentDwell state object
        /// </summary>
        private IAutoStigmationReuseCurrentDwell autoStigReuseCurrentDwellObjectModelObject;
        #endregion

        /// <summary>
        /// Builds all eight parameter sub-objects once, up front. Every property below returns the
        /// same instance on each call and never returns null.
        /// </summary>
        public AutoStigmation(ISessionInformation sessionInfo, string objectModelObjectName)
        {
            this.sessionInfo = sessionInfo;
            this.autoStigmationObjectName = objectModelObjectName;

            #region AutoStigmation state
            // creates AutoStigmation object model sub-objects
            string autoStigPerformFullSweepObj = string.Format("{0}.{1}", this.autoStigmationObjectName, autoStigPerformFullSweepObjectModelName);
            this.autoStigPerformFullSweepObjectModelObject = new AutoStigmationPerformFullSweep(this.sessionInfo, autoStigPerformFullSweepObj);

            string autoStigUseCurrentStigAsCenterObj = string.Format("{0}.{1}", this.autoStigmationObjectName, autoStigUseCurrentStigAsCenterObjectModelName);
            this.autoStigUseCurrentStigAsCenterObjectModelObject = new AutoStigmationUseCurrentStigAsCenter(this.sessionInfo, autoStigUseCurrentStigAsCenterObj);

            string autoStigdwellTimeObj = string.Format("{0}.{1}", this.autoStigmationObjectName, autoStigdwellTimeObjectModelName);
            this.autoStigdwellTimeObjectModelObject = new AutoStigmationDwellTime(sessionInfo, autoStigdwellTimeObj);

            // The local variable has the same name as the constant. The class-qualified name is
            // needed to read the constant rather than the local.
            string autoStigCalcRangeMultipleObjectModelName = string.Format("{0}.{1}", this.autoStigmationObjectName, AutoStigmation.autoStigCalcRangeMultipleObjectModelName);
            this.autoStigCalcRangeMultipleObjectModelObject = new AutoStigmationAutoCalcRangeMultiple(this.sessionInfo, autoStigCalcRangeMultipleObjectModelName);

            string autoStigfocusPointsObj = string.Format("{0}.{1}", this.autoStigmationObjectName, autoStigfocusPointsObjectModelName);
            this.autoStigfocusPointsObjectModelObject = new AutoStigmationFocusPoints(this.sessionInfo, autoStigfocusPointsObj);

            string autoStigAutoCalcRangeMultipleFineObj = string.Format("{0}.{1}", this.autoStigmationObjectName, autoStigAutoCalcRangeMultipleFineObjectModelName);
            this.autoStigAutoCalcRangeMultipleFineObjectModelObject = new AutoStigmationFineRangeMultiplier(this.sessionInfo, autoStigAutoCalcRangeMultipleFineObj);

            string autoStigStigPointsFineObj = string.Format("{0}.{1}", this.autoStigmationObjectName, autoStigStigPointsFineObjectModelName);
            this.autoStigStigPointsFineObjectModelObject = new AutoStigmationStigmationPointsFine(this.sessionInfo, autoStigStigPointsFineObj);

            // A renamed constant changes the address each parameter object is built with, so names
            // must match the object model.
            string autoStigReuseCurrentDwell = string.Format("{0}.{1}", this.autoStigmationObjectName, autoStigReuseCurrentDwellObjectModelName);
            this.autoStigReuseCurrentDwellObjectModelObject = new AutoStigmationReuseCurrentDwell(this.sessionInfo, autoStigReuseCurrentDwell);
            #endregion
        }

        /// <summary>
        /// Get the last acquired image from beam
        /// </summary>
        /// <param name="beamType">Beam type</param>
        /// <returns>List of images</returns>
        public IList<AdornedImage> GetImages(BeamType beamType)
        {
            // Offline there are no acquired images, so callers always get a new, empty, writable
            // list, never null.
            return new List<AdornedImage>();
        }

        /// <summary>
        /// Starts a task
        /// </summary>
        /// <param name="beamType">Type of the beam</param>
        public void Start(BeamType beamType)
        {
            // Do nothing
        }

        /// <summary>
        /// Starts a task
        /// </summary>
        /// <param name="beam">Type of the beam</param>
        /// <param name="quadIndex">Contains which detectors should be used.</param>
        public void Start(BeamType beam, int quadIndex)
        {
            // Do nothing
        }
        
        /// <summary>
        /// Starts the beam action with the provided settings.
        /// </summary>
        /// <param name="startSettings">The start settings.</param>
        public void Start(BeamActionStartSettings startSettings)
        {
            // Do nothing
        }

        /// <summary>
        /// Stops a task.
        /// </summary>
        /// <param name="beamType">Type of the beam</param>
        public void Stop(BeamType beamType)
        {
            // Do nothing
        }

        /// <summary>
        /// Stops a task.
        /// </summary>
        /// <param name="beam">Type of the beam</param>
        /// <param name="quadIndex">Contains which detectors should be used.</param>
        public void Stop(BeamType beam, int quadIndex)
        {
            // Do nothing
        }

        /// <summary>
        /// Auto stigmation automatic range multiple
        /// </summary>
        public IAutoStigmationAutoCalcRangeMultiple AutoCalcRangeMultiple
        {
            // Each property exposes a sub-object built in the constructor. It reads and writes
            // through the session, not through fields of this class.
            get { return this.autoStigCalcRangeMultipleObjectModelObject; }
        }

        /// <summary>
        /// Auto stigmation dwell time
        /// </summary>
        public IAutoStigmationDwellTime DwellTime
        {
            get { return this.autoStigdwellTimeObjectModelObject; }
        }

        /// <summary>
        /// AutoStigmation FineRangeMultiplier object
        /// </summary>
        public IAutoStigmationFineRangeMultiplier FineRangeMultiplier
        {
            get { return this.autoStigAutoCalcRangeMultipleFineObjectModelObject; }
        }

        /// <summary>
        /// Auto stigmation Focus Points number
        /// </summary>
        public IAutoStigmationFocusPoints FocusPoints
        {
            get { return this.autoStigfocusPointsObjectModelObject; }
        }

        /// <summary>
        /// Auto stigmation PerformFullSweep object
        /// </summary>
        public IAutoStigmationPerformFullSweep PerformFullSweep
        {
            get { return this.autoStigPerformFullSweepObjectModelObject; }
        }

        /// <summary>
        /// Auto stigmation ReuseCurrentDwell object
        /// </summary>
        public IAutoStigmationReuseCurrentDwell ReuseCurrentDwell
        {
            get { return this.autoStigReuseCurrentDwellObjectModelObject; }
        }

        /// <summary>
        /// AutoStigmation Stigmation number
        /// </summary>
        public IAutoStigmationStigmationPointsFine StigmationPointsFine
        {
            get { return this.autoStigStigPointsFineObjectModelObject; }
        }

        /// <summary>
        /// Auto stigmation UseCurrentStigAsCenter object
        /// </summary>
        public IAutoStigmationUseCurrentStigAsCenter UseCurrentStigAsCenter
        {
            get { return this.autoStigUseCurrentStigAsCenterObjectModelObject; }
        }
    }
}
