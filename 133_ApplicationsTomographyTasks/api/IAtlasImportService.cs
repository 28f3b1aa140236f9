// Added: written from its callers in this assembly (the atlas of the slot whose cartridge is on the stage, and the atlas of
// a slot, each with its id); the multigrid session's host registers it.
using System;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;

namespace Applications.SciencesAppsShared.GridAtlas.BussinessLogic.AtlasImport
{
    public interface IAtlasImportService
    {
        Tuple<IAtlas, int> CurrentAtlas { get; }

        Tuple<IAtlas, int> GetAtlasAndId(int slotId);
    }
}
