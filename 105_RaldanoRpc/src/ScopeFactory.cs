/*
 * Creates Scope instances and keeps one lazily built default scope.
 */
using Raldano.Logging;


namespace Raldano.Rpc
{
    public class ScopeFactory
    {
        private static IScope defaultScope;


        public static IScope CreateScope(string applicationName, ILogger logger)
        {
            RandomStringGenerator randomStringGenerator = new RandomStringGenerator();
            // The service ID is the application name, a colon and six random characters, so scopes
            // of one application are told apart by the suffix.
            string serviceId = applicationName + ":" + randomStringGenerator.GenerateRandomString(6);

            return new Scope(applicationName, logger, serviceId);
        }


        public static IScope CreateScope(string applicationName, ILogger logger, string serviceId)
        {
            return new Scope(applicationName, logger, serviceId);
        }


        public static IScope DefaultScope
        {
            get
            {
                // A missing or disposed default scope is replaced by a new one named "RaldanoApp"
                // with an empty logger.
                if (defaultScope == null || defaultScope.IsDisposed)
                {
                    EmptyLogger logger = new EmptyLogger();
                    defaultScope = CreateScope("RaldanoApp", logger);
                }

                return defaultScope;
            }
        }
    }
}
