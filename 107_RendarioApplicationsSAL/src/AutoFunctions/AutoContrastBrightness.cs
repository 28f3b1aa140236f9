/*
 * Stands in for the auto contrast/brightness function in the offline client, where nothing is
 * scanned. Every Start and Stop overload returns without doing anything, and both
 * region-of-interest availability checks answer true for any input. Asking for a
 * contrast/brightness source throws NotSupportedException. The class holds no fields and its
 * constructor does nothing, so no state is shared between calls and the methods may be called in
 * any order.
 */
using System;
using Rendario.Applications.SAL.AutoFunctions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.AutoFunctions
{
    /// <summary>
    /// Implementation of IAutoContrastBrightness.
    /// </summary>
    internal class AutoContrastBrightness : IAutoContrastBrightness
    {

        /// <summary>
        /// Constructor for this instance.
        /// </summary>
        public AutoContrastBrightness()
        {
        }

        #region Implementation of IAutoContrastBrightness

        /// <inheritdoc cref="IAutoContrastBrightness.GetAutoContrastBrightnessSource"/>
        public IAutoContrastBrightnessSource GetAutoContrastBrightnessSource(Common.Metadata.BeamType beamType, int quadIndex)
        {
            // This throws for every beam type and quad index without looking at either argument,
            // so a caller asking for a source must be ready to catch NotSupportedException. As a
            // result, this class never hands out a source object.
            throw new NotSupportedException("Scanning functions not currently supported in the offline client interface.");
        }

        #endregion

        #region Implementation of IBeamActionRegionOfInterest

        /// <inheritdoc cref="IBeamActionRegionOfInterest.IsRegionOfInterestAvailable(Common.Metadata.BeamType)"/>
        public bool IsRegionOfInterestAvailable(Common.Metadata.BeamType beamType)
        {
            // The beam type is not checked, so callers that test this before using the
            // region-of-interest Start overloads always go ahead. Those overloads then return with
            // no effect.
            return true;
        }

        #endregion

        #region Implementation of IQuadSelectionBeamActionRegionOfInterest

        /// <inheritdoc cref="IQuadSelectionBeamActionRegionOfInterest.IsRegionOfInterestAvailable(Common.Metadata.BeamType, int)"/>
        public bool IsRegionOfInterestAvailable(Common.Metadata.BeamType beamType, int quadIndex)
        {
            // The quad index is not range-checked: any int, including a negative one, gives true,
            // the same answer as the beam-only overload above.
            return true;
        }

        #endregion

        #region Implementation of IBeamAction

        /// <inheritdoc cref="IBeamAction.Start(Common.Metadata.BeamType)"/>
        public void Start(Common.Metadata.BeamType beamType)
        {
        }

        #endregion

        #region Implementation of IQuadSelectionBeamAction

        /// <inheritdoc cref="IQuadSelectionBeamAction.Start(Common.Metadata.BeamType, int)"/>
        public void Start(Common.Metadata.BeamType beamType, int quadIndex)
        {
        }

        #endregion

        #region Implementation of IBeamActionRegionOfInterest

        /// <inheritdoc cref="IBeamActionRegionOfInterest.Start(Common.Metadata.BeamType, Rectangle{Percent})"/>
        public void Start(Common.Metadata.BeamType beamType, Rectangle<Percent> regionOfInterest)
        {
        }

        #endregion

        #region Implementation of IQuadSelectionBeamActionRegionOfInterest

        /// <inheritdoc cref="IQuadSelectionBeamActionRegionOfInterest.Start(Common.Metadata.BeamType, Rectangle{Percent}, int)"/>
        public void Start(Common.Metadata.BeamType beamType, Rectangle<Percent> regionOfInterest, int quadIndex)
        {
        }

        #endregion

        #region Implementation of IQuadSelectionBeamActionBlackWhiteTargets

        /// <inheritdoc cref="IQuadSelectionBeamActionBlackWhiteTargets.Start(Common.Metadata.BeamType, int, double, double)"/>
        public void Start(Common.Metadata.BeamType beam, int quadIndex, double blackTarget, double whiteTarget)
        {
        }

        #endregion

        #region Implementation of IBeamAction

        /// <inheritdoc cref="IBeamAction.Start(BeamActionStartSettings)"/>
        public void Start(BeamActionStartSettings startSettings)
        {
        }

        #endregion

        #region Implementation of IQuadSelectionRegionOfInterestBeamAction

        /// <inheritdoc cref="IQuadSelectionRegionOfInterestBeamAction.Start(QuadSelectionRegionOfInterestBeamActionStartSettings)"/>
        public void Start(QuadSelectionRegionOfInterestBeamActionStartSettings startSettings)
        {
        }

        #endregion

        #region Implementation of IBeamAction

        /// <inheritdoc cref="IBeamAction.Stop(Common.Metadata.BeamType)"/>
        public void Stop(Common.Metadata.BeamType beamType)
        {
        }

        #endregion

        #region Implementation of IQuadSelectionBeamAction

        /// <inheritdoc cref="IQuadSelectionBeamAction.Stop(Common.Metadata.BeamType, int)"/>
        public void Stop(Common.Metadata.BeamType beamType, int quadIndex)
        {
        }

        #endregion

    }
}
