using System;
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>Provides the ability to read or write an Orthogonal Angle deflector coil correction.</summary>
    /// <remarks>This implementation of ITargetValue is based on an object in a Rendario.XT.Common.gen.IInterfaceList which is accessable as an pair of copper control items.</remarks>
    internal class OrthoAngleCorrIonExSolve : ObjectModelControlItemFloatPair, IOrthoAngleCorrIon
    {
        /// <summary>Provides the ability to write the IonBeamColumn TILT_Z deflector coil correction.</summary>
        /// <param name="sessionInfo">The connection to the ObjectModel server (and instrument implementation).</param>
        /// <param name="objectName">The name of the ObjectModel IInterfaceList that is prefixed to the pair of numbers that are the actual control items that hold the value.</param>
        public OrthoAngleCorrIonExSolve(ISessionInformation sessionInfo, String objectName, String firstName, String secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        { }

        /// <summary>
        /// Through the single-value interface this object exposes only Y of the pair. X is kept as
        /// it is on write.
        /// </summary>
        double IWritableTargetValue<double>.TargetValue
        {
            get
            {
                return TargetValue.Y;
            }

            set
            {
                // Writing rebuilds the point from the current X and the new Y. X is therefore read
                // back before it is written with the new Y.
                TargetValue = new Point(TargetValue.X, value);
            }
        }

        double ITargetValue<double>.TargetValue { get { return TargetValue.Y; } }


        /// <summary>
        /// Adding or removing a handler does nothing, so no change events reach single-value
        /// subscribers.
        /// </summary>
        event EventHandler<Rendario.EventArgs<double>> ITargetValue<double>.TargetValueChanged
        {

            add { }

            remove { }

        }
    }
}
