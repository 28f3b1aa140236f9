using System;
using System.Collections.Generic;
using Rendario.Common;
using Rendario.Applications.SAL.AutoFunctions;
using Rendario.Applications.SAL.Infrastructure;
using AdornedImageSource = Rendario.Imaging.AdornedImage;

namespace Rendario.Applications.SAL.AutoFunctions
{
    /// <summary>
    /// Class for the Auto Focus object.
    /// </summary>
    internal class AutoFocus : IAutofocus
    {
        #region Object Model GUI/subsystem Constants
        
        /// <summary>Object Model name of the property.</summary>
        private const string autoFocusCalcRangeMultipleObjectModelName = "AutoFocusE.AutoCalcRangeMultiple";

        /// <summary>Object Model name of the property.</summary>
        private const string autoFocusdwellTimeObjectModelName = "AutoFocusE.DwellTime";

        /// <summary>Object Model name of the property.</summary>
        private const string autoFocusfocusPointsObjectModelName = "AutoFocusE.FocusPoints";

        /// <summary>Object Model name of the property.</summary>
        private const string autoFocusReuseCurrentDwellObjectModelName = "AutoFocusE.ReuseCurrentDwell";

        #endregion

        #region Private Fields
        /// <summary>Object Model name of the AutoFocus class.</summary>
        private string autoFocusObjectName;

        /// <summary>Controls the object model for multiple auto focus</summary>
        private IAutoFocusAutoCalcRangeMultiple autoFocusCalcRangeMultipleObjectModelObject;

        /// <summary>Controls the object model for the dwell time of the given instance.</summary>
        private IAutoFocusDwellTime autoFocusdwellTimeObjectModelObject;

        /// <summary>Controls the object model for focus points.</summary>
        private IAutoFocusFocusPoints autoFocusfocusPointsObjectModelObject;

        /// <summary>Controls the object model for use of reuse current dwell.</summary>
        private IAutoFocusReuseCurrentDwell autoFocusReuseCurrentDwellObjectModelObject;
        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Constructs the autofocus object for the offline API.
        /// </summary>
        public AutoFocus(ISessionInformation sessionInfo, string objectModelObjectName)
        {
            // The name is stored but not read again in this class.
            this.autoFocusObjectName = objectModelObjectName;

            // Each child name is the given object name plus a fixed suffix, for example
            // "Instrument.AutoFunctions.AutoFocuses.AutoFocusE.DwellTime".
            string autoFocusObjectCalcRangeMultipleName = string.Format("{0}.{1}", objectModelObjectName, autoFocusCalcRangeMultipleObjectModelName);
            this.autoFocusCalcRangeMultipleObjectModelObject = new AutoFocusAutoCalcRangeMultiple(sessionInfo, autoFocusObjectCalcRangeMultipleName);
            // This variable holds the dwell time name, not a name for lines.
            string autoFocusObjectLinesObjectName = string.Format("{0}.{1}", objectModelObjectName, autoFocusdwellTimeObjectModelName);
            this.autoFocusdwellTimeObjectModelObject = new AutoFocusDwellTime(sessionInfo, autoFocusObjectLinesObjectName);            

            string autoFocusFocusPointsObjectName = string.Format("{0}.{1}", objectModelObjectName, autoFocusfocusPointsObjectModelName);
            this.autoFocusfocusPointsObjectModelObject = new AutoFocusFocusPoints(sessionInfo, autoFocusFocusPointsObjectName);
            string autoFocusReuseCurrentDwellObjectName = string.Format("{0}.{1}", objectModelObjectName, autoFocusReuseCurrentDwellObjectModelName);
            this.autoFocusReuseCurrentDwellObjectModelObject = new AutoFocusReuseCurrentDwell(sessionInfo, autoFocusReuseCurrentDwellObjectName);

        }
        #endregion

        #region Implementation of IBeamAction

        /// <inheritdoc cref="IBeamAction.Start(Common.Metadata.BeamType)"/>
        public void Start(Common.Metadata.BeamType beamType)
        {
        }

        /// <inheritdoc cref="IBeamAction.Start(BeamActionStartSettings)"/>
        public void Start(BeamActionStartSettings startSettings)
        {
        }

        /// <inheritdoc cref="IQuadSelectionBeamAction.Start(Common.Metadata.BeamType, int)"/>
        public void Start(Common.Metadata.BeamType beam, int quadIndex)
        {
        }

        /// <inheritdoc cref="IBeamAction.Stop(Common.Metadata.BeamType)"/>
        public void Stop(Common.Metadata.BeamType beamType)
        {
        }

        /// <inheritdoc cref="IQuadSelectionBeamAction.Stop(Common.Metadata.BeamType, int)"/>
        public void Stop(Common.Metadata.BeamType beam, int quadIndex)
        {
        }

        #endregion

        #region Implementation of IAutofocus

        /// <inheritdoc cref="IAutofocus.GetImages"/>
        public IList<AdornedImageSource> GetImages(Common.Metadata.BeamType beamType)
        {
            // This function is useful on the microscope for determining quality of the auto function which usually ran 
            // an automated beam blanking and forced scanning to occur on the approppriate beam type associated with the
            // auto function occuring.

            return new List<AdornedImageSource>();
        }
        #endregion

        #region Readonly Properties
        /// <summary>
        /// An adjustment factor to adjust for the approximation done to determine the auto focus.
        /// </summary>
        public IAutoFocusAutoCalcRangeMultiple AutoCalcRangeMultiple { get { return this.autoFocusCalcRangeMultipleObjectModelObject; } }
        /// <summary>
        /// The Dwell time used during auto focus.
        /// </summary>
        public IAutoFocusDwellTime DwellTime { get { return this.autoFocusdwellTimeObjectModelObject; } }

        /// <summary>
        /// Number of points in focus to check when determining auto focus.
        /// </summary>
        public IAutoFocusFocusPoints FocusPoints { get { return this.autoFocusfocusPointsObjectModelObject; } }

        /// <summary>
        /// This determines whether the current dwell will be reused or an optimal dwell will be calculated and used.
        /// </summary>
        public IAutoFocusReuseCurrentDwell ReuseCurrentDwell { get { return this.autoFocusReuseCurrentDwellObjectModelObject; } }
        #endregion
    }
}
