using System;
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>Provides the ability to write the IonBeamColumn TILT_X or TILT_Y deflector coil correction.</summary>
    /// <remarks>This implementation of ITargetValue is based on an object in a Rendario.XT.Common.gen.IInterfaceList which is accessable as an pair of copper control items.</remarks>
    internal class AlignAngleCorrIonExSolve : ObjectModelControlItemFloatPair, IAlignAngleCorrIon
    {
        /// <summary>Provides the ability to write the IonBeamColumn TILT_X or TILT_Y deflector coil correction.</summary>
        /// <param name="sessionInfo">The connection to the ObjectModel server (and instrument implementation).</param>
        /// <param name="objectName">The name of the ObjectModel IInterfaceList that is prefixed to the pair of numbers that are the actual control items that hold the value.</param>
        public AlignAngleCorrIonExSolve(ISessionInformation sessionInfo, String objectName, String firstName, String secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        { }

        /// <summary>
        /// Through the single-value interface this object exposes only X of the pair. Y is kept as
        /// it is on write.
        /// </summary>
        double IWritableTargetValue<double>.TargetValue
        {
            get
            {
                return TargetValue.X;
            }

            set
            {
                // Writing rebuilds the point from the new X and the current Y. Y is therefore read
                // back before it is written with the new X.
                TargetValue = new Point(value, TargetValue.Y);
            }
        }

        double ITargetValue<double>.TargetValue { get { return TargetValue.X; } }


        /// <summary>
        /// Subscriptions are ignored, so single-value listeners never receive change events.
        /// </summary>
        event EventHandler<Rendario.EventArgs<double>> ITargetValue<double>.TargetValueChanged
        {
            add { }

            remove { }

        }
    }
}
