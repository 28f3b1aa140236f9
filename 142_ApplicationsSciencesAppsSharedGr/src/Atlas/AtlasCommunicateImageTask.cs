/*
 * Publishes a finished atlas map image after stamping it with the number of tiles acquired. Both
 * NrOfTilesAcquired and MapImage must be set before Execute, or it throws
 * InvalidOperationException. The custom data is written before the results service is notified, so
 * receivers see the count.
 */
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using System;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    public class AtlasCommunicateImageTask : IAtlasCommunicateImageTask
    {
        private readonly IRecipeResultsDataExchangeService<MicroscopeImage> dataExchangeService;
        
        public AtlasCommunicateImageTask(IRecipeResultsDataExchangeService<MicroscopeImage> service)
        {
            dataExchangeService = service;
        }

        /// <summary>
        /// Nullable so that an unset count can be told apart from zero.
        /// </summary>
        public int? NrOfTilesAcquired { private get; set; }

        public MicroscopeImage MapImage { private get; set; }

        public void Execute()
        {
            if (!NrOfTilesAcquired.HasValue)
            {
                throw new InvalidOperationException($"{nameof(NrOfTilesAcquired)} cannot be null");
            }

            if (MapImage == null)
            {
                throw new InvalidOperationException($"{nameof(MapImage)} cannot be null");
            }

            SetCustomData();

            dataExchangeService.NotifyRecipeResultsAvailable(MapImage);
        }

        /// <summary>
        /// Creates the dictionary if it is missing, then adds or overwrites the key, so repeated
        /// runs do not throw on a duplicate key.
        /// </summary>
        private void SetCustomData()
        {
            if (MapImage.CustomData is null)
            {
                MapImage.CustomData = new Dictionary<string, object>();
            }

            if (!MapImage.CustomData.ContainsKey(AtlasCustomDataKeys.NumberOfTilesAcquired))
            {
                MapImage.CustomData.Add(AtlasCustomDataKeys.NumberOfTilesAcquired, NrOfTilesAcquired);
            }
            else
            {
                MapImage.CustomData[AtlasCustomDataKeys.NumberOfTilesAcquired] = NrOfTilesAcquired;
            }
        }
    }
}
