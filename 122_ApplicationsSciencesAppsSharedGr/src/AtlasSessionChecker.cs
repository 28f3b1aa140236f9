/*
 * Tests whether a session's content can be read: it loads the session at the path and walks down
 * to the first node of the first tile. A missing atlas, tile list, tile or node list ends the walk
 * without error. Any exception raised while loading or enumerating propagates to the base
 * SessionChecker.
 */
using System.Linq;
using System.Collections.Generic;
using Rendario.Applications.Common.Types;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.Sessions;

namespace Applications.SciencesAppsShared.GridAtlas.Persistence
{
  internal class AtlasSessionChecker : SessionChecker<AtlasSessionXml>, IAtlasSessionChecker
  {
    public AtlasSessionChecker(IFileSystemProvider fileSystemProvider, IDirectoryHelper directoryHelper, ISerializedReferenceFactory serializedReferenceFactory)
      : base(fileSystemProvider, directoryHelper, serializedReferenceFactory)
    {
    }

    protected override void AttemptAccessData(string path)
    {
      var session = GetSession(path);
      var atlas = session.Atlas;
      IEnumerable<ITile> tiles;
      if (atlas == null || (tiles = atlas.Tiles) == null) return;
      ITile tile;
      if ((tile = tiles.FirstOrDefault()) == null) return;
      IEnumerable<INode> nodes;
      if ((nodes = tile.Nodes) == null) return;
      INode node = nodes.FirstOrDefault();
    }
  }
}
