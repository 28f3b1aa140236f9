using System.Collections.Generic;
using System.Windows;
using Applications.EpuD.GeneralTem.UserInterface.Models;
using Rendario.SharedObjects;

namespace Applications.EpuD.GeneralTem.UserInterface.Utilities
{
    /// <summary>
    /// Makes the resolution rings of a diffraction image and finds their centre.
    /// </summary>
    public interface IDiffractionRingGenerator
    {
        /// <summary>
        /// The rings of the image; tells whether the beam centre is in the middle of the image, and reports when the rings are
        /// centred again if asked to.
        /// </summary>
        IEnumerable<IRingDataModel> PublishRingDataModels(MicroscopeImage microscopeImage, out bool beamCenterIsCentered, bool notifyRingsAutoRecenter);

        /// <summary>
        /// The rings of the image, with the centre to draw them at: the given one kept, or a new one.
        /// </summary>
        (IEnumerable<IRingDataModel> ringsData, Point? centerPoint) PublishRingDataModels(MicroscopeImage microscopeImage, Point? centerPoint);

        Point? GetRingsCenterPoint(MicroscopeImage microscopeImage);
    }
}
