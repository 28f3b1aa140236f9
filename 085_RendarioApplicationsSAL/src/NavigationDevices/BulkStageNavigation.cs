namespace Rendario.Applications.SAL.NavigationDevices
{
   using System;

   using Rendario.Applications.SAL.Infrastructure;
   using Rendario.Applications.SAL.SpecimenExchange;

   /// <summary>
   /// Bulk stage navigation device
   /// </summary>
   /// <seealso cref="Rendario.Applications.SAL.IBulkStageNavigation" />
   public partial class BulkStageNavigation : IBulkStageNavigation
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="BulkStageNavigation"/> class.
      /// </summary>
      /// <param name="sessionInfo">SAL session information (logged in user, etc.)</param>
      /// <param name="navigationOMName">Instrument navigation OM object name</param>
      /// <param name="toolSamples">Tool sample collection</param>
      public BulkStageNavigation(ISessionInformation sessionInfo, string navigationOMName, ToolSamples toolSamples)
      {
      }

      /// <summary>
      /// Gets type of the device
      /// </summary>
      /// <seealso cref="Rendario.Applications.SAL.INavigation.Type" />
      public NavigationDevice Type
      {
         get
         {
            // The type is fixed whatever the constructor arguments are.
            return NavigationDevice.BulkStage;
         }
      }

      /// <summary>
      /// Gets a value indicating whether this device is physically available (currently present in the system).
      /// For example, a self-exchanging stage may not be currently available (stored in support, etc.).
      /// An attempt to access an not available device cause a <see cref="Rendario.Applications.SAL.ErrorCode.DeviceNotAvailable" /> exception.
      /// </summary>
      /// <value><c>true</c> if available;<c>false</c>, otherwise.</value>
      public bool IsAvailable
      {
         get
         {
            // This device always reports itself as not available.
            return false;
         }
      }

      /// <summary>
      /// Occurs when the stage has been moved
      /// </summary>
      public event EventHandler Moved;

      /// <summary>
      /// Occurs when the stage move has been completed
      /// </summary>
      public event EventHandler MoveCompleted;
   }
}
