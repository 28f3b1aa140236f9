/*
 * Represents a fluorescence microscope that keeps nothing from the session information it is given
 * and always reports itself as unavailable.
 */
using Common.Imaging;
using Rendario.Applications.SAL.FluorescenceMicroscope;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.RetractableDevices;
using Rendario.Applications.SAL.SharedDataTypes;
using Rendario.Applications.SAL.SpecimenExchange;
using Rendario.Common.Quantities;
using Rendario.Imaging;

namespace Rendario.Applications.SAL.ImagingDevices
{
   public class FluorescenceMicroscope : IFluorescenceMicroscope
   {
      public FluorescenceMicroscope(ISessionInformation sessionInfo)
      {
      }

      public bool IsAvailable
      {
         // This is a constant, so no state can make the device available.
         get { return false; }
      }
   }
}
