/*
 * Declares how a requested number of fractions is revised for an exposure. The inputs are the
 * fraction choice, the frame count, drift alignment, the exposure time, the measured dose rate,
 * the camera detector and the acquisition.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.Types.Enums;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Utilities
{
    /// <summary>
    /// Works out how many fractions an exposure can use.
    /// </summary>
    public interface IFractionCalculator
    {
        int ReviseNumberOfFractions(int numberOfFractions, FractionsEnum fractions, int numberOfFrames,
            bool useDriftAlignment, double exposureTime, MeasuredDoseRateValue measuredDoseRate,
            ICameraDetector cameraDetector, Acquisition acquisition);
    }
}
