using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using System;
using System.Xml.Serialization;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Object model wrapper of Beam Travel object representing it to the SAL.
    /// </summary>
    internal abstract class OMObjectBeamTravelBase : ObjectModelObject, IBeamTravel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        protected OMObjectBeamTravelBase(ISessionInformation sessionInfo, string objectName): base(sessionInfo, objectName) { }

        /// <summary>
        /// Get the current requested sight beam, <see cref="Rendario.Common.Metadata.BeamType"/>.
        /// </summary>
        public virtual BeamType StageIsUnderWhichBeam()
        {
            // Platforms without beam travel leave this base behaviour, so callers must expect
            // NotSupportedException.
            throw new NotSupportedException("The platform does not support this function.");
        }

        /// <summary>
        /// Moves the Stage holder from one sight beam to another.
        /// </summary>
        public virtual void MoveStageToUnderBeam(BeamType beam)
        {
            throw new NotSupportedException("The platform does not support this function.");
        }


        #region events

        /// <summary>
        /// Raised after the sight beam has changed.
        /// </summary>
        public virtual event EventHandler<SalSightBeamChangedEventArgs> SightBeamChanged;

        /// <summary>
        /// We report the client that the beam has changed.
        /// </summary>
        protected void OnStageMovedToUnderBeam(SalSightBeamChangedEventArgs bt)
        {
            // The handler is copied to a local first, so an unsubscribe between the check and the
            // call cannot cause a null invocation.
            EventHandler<SalSightBeamChangedEventArgs> localHandler = SightBeamChanged;

            if(localHandler != null)
                localHandler(this, bt);
        }
        #endregion
    }
}
