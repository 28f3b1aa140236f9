/*
 * Offline screen that reports a constant current and stores whatever screen position it is given.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.SharedObjects;
using Rendario.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class Screen : OmpBaseOffline, IScreen
    {
        /// <summary>
        /// Does no measuring and returns the same constant as ScreenCurrent.
        /// </summary>
        public double MeasureScreenCurrent()
        {
            return ScreenCurrent;
        }

        public double ScreenCurrent => 6.5E-09; // 6.5 nA

        /// <summary>
        /// Holds the enum default until SetScreenPosition is called.
        /// </summary>
        public ScreenPosition ScreenPosition { get; private set; }

        public void SetScreenPosition(ScreenPosition pos)
        {
            ScreenPosition = pos;
        }

        public SmallScreenPosition SmallScreenPosition => SmallScreenPosition.In;
    }
}
