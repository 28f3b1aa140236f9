/*
 * Declares a converter of shift vectors between coordinate systems, with one overload per vector
 * type: float and double sizes, WPF vectors and Vector2. It also declares calls that freeze
 * microscope properties, either from given optics and acquisition or with no arguments, and a call
 * that unfreezes them.
 */
using System;
using System.Drawing;
using System.Numerics;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Drawing;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>The contract of <see cref="CurrentContextShiftVectorConverter"/>, as its callers use it.</summary>
    public interface ICurrentContextShiftVectorConverter
    {
        void FreezeMicroscopeProperties(Optics optics, Acquisition acquisition);
        void FreezeMicroscopeProperties();
        void UnfreezeMicroscopeProperties();
        /// <summary>
        /// Each overload takes the vector, then the source and the target coordinate system, in
        /// that order.
        /// </summary>
        SizeF ConvertVector(SizeF inVec, CoordinateSystem from, CoordinateSystem to);
        SizeD ConvertVector(SizeD inVec, CoordinateSystem from, CoordinateSystem to);
        System.Windows.Vector ConvertVector(System.Windows.Vector inVec, CoordinateSystem from, CoordinateSystem to);
        Vector2 ConvertVector(Vector2 inVec, CoordinateSystem from, CoordinateSystem to);
    }
}
