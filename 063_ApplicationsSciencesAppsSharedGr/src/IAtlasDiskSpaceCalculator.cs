/*
 * Calculate takes tile positions, a storage folder and settings, and returns nothing.
 */
using Rendario.SharedObjects;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.GridAtlas.BussinessLogic
{
    public interface IAtlasDiskSpaceCalculator
    {
        void Calculate(IEnumerable<StagePosition> tilesToAcquire, string storageFolder, Acquisition acquisitionSettings);
    }
}
