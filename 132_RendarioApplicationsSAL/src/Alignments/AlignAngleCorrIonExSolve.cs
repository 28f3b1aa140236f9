/*
 * Presents a two-component float control item as the single-valued IAlignAngleCorrIon by mapping
 * the scalar target onto the X component of the pair and leaving Y as it is.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Windows;

namespace Rendario.Applications.SAL.Alignments
{
    /// <see cref="IAlignAngleCorrIon"/>
    /// <seealso cref="AlignAngleCorrIon"/>
    class AlignAngleCorrIonExSolve : ObjectModelControlItemFloatPair, IAlignAngleCorrIon
    {
        public AlignAngleCorrIonExSolve(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) :
            base(sessionInfo, objectName, firstName, secondName)
        {
        }

        /// <summary>
        /// A write rebuilds the point and keeps Y, so with a target of (1, 2), setting 5 gives (5,
        /// 2).
        /// </summary>
        double IWritableTargetValue<double>.TargetValue { get => TargetValue.X; set => TargetValue = new Point(value, TargetValue.Y); }

        double ITargetValue<double>.TargetValue => TargetValue.X;

        /// <summary>
        /// The accessors store nothing, so handlers attached through the scalar interface are not
        /// kept.
        /// </summary>
        event EventHandler<EventArgs<double>> ITargetValue<double>.TargetValueChanged { add { } remove { } }
    }
}
