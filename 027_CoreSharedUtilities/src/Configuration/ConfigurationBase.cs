namespace Core.Shared.Utilities.Configuration
{
   /// <summary>
   /// Base class for configuration class.
   /// </summary>
   public class ConfigurationBase
   {
      /// <summary>
      /// Protected, so only derived configuration classes can be created.
      /// </summary>
      protected ConfigurationBase()
      {
      }
   }
}
