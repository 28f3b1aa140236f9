/*
 * Presents a two-component float control item as the single-valued IOrthoAngleCorrIon by mapping
 * the scalar target onto the Y component of the pair and leaving X as it is.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Windows;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IOrthoAngleCorrIon"/>
    /// <seealso cref="OrthoAngleCorrIon"/>
    class OrthoAngleCorrIonExSolve : ObjectModelControlItemFloatPair, IOrthoAngleCorrIon
    {
        public OrthoAngleCorrIonExSolve(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) :
            base(sessionInfo, objectName, firstName, secondName)
        {
        }

        /// <summary>
        /// A write rebuilds the point and keeps X, so with a target of (1, 2), setting 5 gives (1,
        /// 5).
        /// </summary>
        double IWritableTargetValue<double>.TargetValue { get => TargetValue.Y; set => TargetValue = new Point(TargetValue.X, value); }

        double ITargetValue<double>.TargetValue => TargetValue.Y;

        /// <summary>
        /// The accessors store nothing, so handlers attached through the scalar interface are not
        /// kept.
        /// </summary>
        event EventHandler<EventArgs<double>> ITargetValue<double>.TargetValueChanged { add { } remove { } }
    }
}
