/*
 * Presents a beam current index setting as an aperture. It stores the setting's zero-based offset
 * from the index's logical minimum and reads availability live from the index. Asking for the
 * initial diameter throws, and IsEnabled is fixed on.
 */
using System;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL;

namespace Common.SAL.MicroscopeImplementation.xt7
{
    /// <summary>
    /// Implements the IAperture interface for BeamCurrentIndex null aperture.
    /// </summary>
    internal class BeamCurrentIndexAperture : IAperture
    {
        private readonly IBeamCurrentIndex beamCurrentIndex;

        public BeamCurrentIndexAperture(int beamCurrentIndexValue, IBeamCurrentIndex beamCurrentIndex)
        {
            // The offset is computed once here, so a later change to the logical limits is not
            // reflected. With minimum 1 and value 4, the index is 3.
            ApertureIndex = beamCurrentIndexValue - beamCurrentIndex.LogicalLimits.Min;
            this.beamCurrentIndex = beamCurrentIndex;
        }

        public int ApertureIndex { get; private set; }

        public bool IsAvailable
        {
            get { return beamCurrentIndex.IsAvailable; }
        }

        public Length InitialDiameter
        {
            get { throw new SALBeamsException("Aperture initial diameter is not valid for Zeus column (PFIB)"); }
        }

        public int LifeTime
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsEnabled
        {
            get { return true; }
            set { }
        }
    }
}
