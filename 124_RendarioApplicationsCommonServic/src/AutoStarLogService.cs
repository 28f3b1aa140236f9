using System;
using Rendario.AutoStar;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// This class provides the functionality needed to init AutoStar's logging level.
    /// </summary>
    public class AutoStarLogService : IAutoStarLogService
    {
        /// <summary>
        /// Static logger shared by every instance and every subclass, so messages carry one source
        /// name and type.
        /// </summary>
        private static readonly LogMessage Log = new LogMessage("JalsaFenCommon.Services", typeof(AutoStarLogService));
        /// <summary>
        /// Static flag, so the once-only guard spans all instances in the process, not one object.
        /// </summary>
        private static bool isInitialized;
        private const string ConfigSection = "AutoStarSettingsGroup/AutoStarSettings";
        private const string ConfigKey = "LogRegistryKey";

        /// <summary>
        /// Initializes AutoStar logging level based on the configuration or defaults
        /// </summary>
        public void Initialize()
        {
            // A second call after a success does nothing; after a failed attempt the flag stays
            // false and the next call tries again.
            if (isInitialized)
            {
                return;
            }

            string logKey = string.Empty;
            ISettingsRetriever retriever = GetSettingsRetriever();
            // The section is refreshed before reading so a changed value is picked up, not a
            // cached one.
            retriever.RefreshSection();

            // A malformed value only logs a warning; logKey stays empty and the default
            // configuration is used.
            try
            {
                logKey = retriever.RetrieveSetting<string>(ConfigKey, string.Empty);
            }
            catch (FormatException ex)
            {
                Log.Developer2.Warning("AutoStarLogService", "Could not retrieve setting for '{0}': {1}\n{2}", ConfigKey, ex.Message, ex.StackTrace);
            }

            try
            {
                // Null or empty means no key is configured, so defaults apply.
                if (string.IsNullOrEmpty(logKey))
                {
                    Log.Developer2.Information("AutoStarLogService", "Using default AutoStar Log configuration");
                    InitializeAutoStarWithDefault();
                }
                else
                {
                    Log.Developer2.Information("AutoStarLogService", "Setting AutoStar Log Registry Key to '{0}'", logKey);
                    InitializeAutoStarWithKey(logKey);
                }
            }
            catch (Exception e)
            {
                Log.Developer2.Error("AutoStarLogService", "Error while setting the AutoStar LogConfiguration configuration: {0}\n{1}", e.Message, e.StackTrace);
                // The error is rethrown so callers see the failure; isInitialized is not set, so a
                // later call retries.
                throw;
            }

            // The flag is set only after the logger was configured without an exception.
            isInitialized = true;
        }

        /// <summary>
        /// Resets the initialization
        /// For internal testing only
        /// </summary>
        protected void ResetInitialized()
        {
            // Clears the static flag for every instance and resets the logger, so the next
            // Initialize reads the setting again.
            isInitialized = false;
            LogConfigurator.ResetConfiguration();
        }

        /// <summary>
        /// For internal testing only
        /// </summary>
        /// <returns></returns>
        protected virtual ISettingsRetriever GetSettingsRetriever()
        {
            return new SettingsRetriever(ConfigSection);
        }

        /// <summary>
        /// Initializes AutoStar's logger with default configuration
        /// </summary>
        protected virtual void InitializeAutoStarWithDefault()
        {
            LogConfigurator.UseDefaultConfiguration();
        }

        /// <summary>
        /// Initializes AutoStar's logger with the given configurationKey
        /// </summary>
        /// <param name="key">The AutoStar's log Registry Key</param>
        protected virtual void InitializeAutoStarWithKey(string key)
        {
            LogConfigurator.SetRegistryKey(key);
        }
    }
}
