using Applications.SciencesAppsShared.DecisionService.Connection;
using DecisionService.Data.Enums;
using DecisionService.Data.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.DecisionService.Offline
{
    public class OfflineDecisionServiceConnectionSource : IDecisionServiceConnectionSource
    {
        /// <summary>
        /// Always true, so callers take the service path and receive these defaults instead of
        /// falling back to their own logic.
        /// </summary>
        public bool IsServiceAvailable => true;

        /// <summary>
        /// Get Stage Delay from decision service.
        /// </summary>
        /// <param name="sessionId">Current sessionId</param>
        /// <param name="targetLocationId">Current locationId</param>
        /// <returns>Stage delay</returns>
        public Task<TimeSpan> GetStageDelayAsync(int sessionId, int targetLocationId, PluginType pluginType = PluginType.Microscope)
        {
            // Zero ticks, so the stage is not held for any extra settle time.
            return Task.FromResult<TimeSpan>(new TimeSpan(TimeSpan.TicksPerSecond * 0));
        }

        /// <summary>
        /// Get AutoFocus defocus decision from decision service.
        /// </summary>
        /// <param name="sessionId">Current sessionID</param>
        /// <param name="targetLocationId">Current locationID</param>
        /// <returns>Defocus value</returns>
        public Task<double> GetAutoFocusDefocusAsync(int sessionId, int targetLocationId, PluginType pluginType = PluginType.Microscope)
        {
            // Zero defocus is returned for every location.
            return Task.FromResult<double>(0);
        }


        /// <summary>
        /// Get the include decision for the given session/areaid
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public Task<bool> GetIncludeDecisionAsync(int sessionId, int areaId, PluginType pluginType = PluginType.Microscope)
        {
            // Never includes an area, whatever the session or area id.
            return Task.FromResult<bool>(false);
        }

        /// <summary>
        /// Get selection (exclusion) decision from decision service.
        /// </summary>
        /// <param name="sessionId">Current sessionID</param>
        /// <param name="targetLocationId">Current locationID</param>
        /// <returns>DecisionRecord</returns>
        public Task<DecisionRecord> GetFoilHoleSelectionDecisionAsync(int sessionId, int areaId, int timeoutInSeconds, PluginType pluginType = PluginType.Microscope)
        {
            // Null decision record; unlike the connected source, no exception is thrown for a
            // missing decision, so callers must handle null.
            return Task.FromResult<DecisionRecord>(null);
        }

        /// <summary>
        /// Get selection (exclusion) decision from decision service.
        /// </summary>
        /// <param name="sessionId">Current sessionID</param>
        /// <param name="targetLocationId">Current locationID</param>
        /// <returns>DecisionRecord</returns>
        public Task<DecisionRecord> GetGridSquareDecisionAsync(int sessionId, int areaId, int timeoutInSeconds, PluginType pluginType = PluginType.Microscope)
        {
            // Null record for every grid square, with the timeout ignored.
            return Task.FromResult<DecisionRecord>(null);
        }

        /// <summary>
        /// Get ice thickness decision from decision service.
        /// </summary>
        /// <param name="sessionId">Current sessionID</param>
        /// <param name="targetLocationId">Current locationID</param>
        /// <returns>DecisionRecord</returns>
        public Task<DecisionRecord> GetIceThicknessDecision(int sessionId, int areaId, int timeoutInSeconds, PluginType pluginType = PluginType.Microscope)
        {
            return Task.FromResult<DecisionRecord>(null);
        }

        /// <summary>
        /// Get find foil holes decision from decision service.
        /// </summary>
        /// <param name="sessionId">Current sessionID</param>
        /// <param name="targetLocationId">Current locationID</param>
        /// <returns>DecisionRecord</returns>
        public Task<DecisionRecord> GetFoilHoleFindingDecisionAsync(int sessionId, int areaId, int timeoutInSeconds, PluginType pluginType = PluginType.Microscope)
        {
            // Null record; the timeout argument is not used offline.
            return Task.FromResult<DecisionRecord>(null);
        }

        /// <summary>
        /// Get Decision service configuration from the decision service.
        /// </summary>
        /// <returns>Decision service configuration.</returns>
        public Task<DecisionServiceConfiguration> GetDecisionServiceConfigurationAsync()
        {
            var configuration = new DecisionServiceConfiguration();
            // A new id on each call, so two configurations fetched offline never compare equal by
            // id.
            configuration.Id = Guid.NewGuid();
            // ToList materialises the iterator so the configuration holds a fixed list rather than
            // re-running the yields on each enumeration.
            configuration.SmartPluginConfigurations = CreateSmartPluginConfigurations().ToList();
            configuration.Timestamp = DateTime.Now;
            return Task.FromResult<DecisionServiceConfiguration>(configuration);
        }

        /// <summary>
        /// Only four of the names in SmartPluginNames are listed, each with custom selection off;
        /// the names match those constants.
        /// </summary>
        private static IEnumerable<SmartPluginConfiguration> CreateSmartPluginConfigurations()
        {
            yield return new SmartPluginConfiguration { PluginName = "StageSettlingTimePrediction", CustomPluginSelection = false };
            yield return new SmartPluginConfiguration { PluginName = "SkipGridSquarePrediction", CustomPluginSelection = false };
            yield return new SmartPluginConfiguration { PluginName = "SmartFocusPrediction", CustomPluginSelection = false };
            yield return new SmartPluginConfiguration { PluginName = "AutomaticFoilHoleSelection", CustomPluginSelection = false };
        }
    }
}
