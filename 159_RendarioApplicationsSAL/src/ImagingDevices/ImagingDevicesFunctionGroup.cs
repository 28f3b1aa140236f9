/*
 * Groups the session's imaging devices; Initialize builds the fluorescence microscope from the
 * session information kept by the base class.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.ImagingDevices
{
   public class ImagingDevicesFunctionGroup : FunctionGroup, IImagingDevices
   {
      public ImagingDevicesFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo) : base(configuration, sessionInfo)
      {
      }

      /// <summary>
      /// Null until Initialize assigns it.
      /// </summary>
      public IFluorescenceMicroscope FluorescenceMicroscope { get; private set; }

      protected override void Initialize()
      {
         FluorescenceMicroscope = new FluorescenceMicroscope(this.SessionInfo);
      }
   }
}
