/*
 * Carries one imported atlas: its image path and format, output and session folders, the grid
 * squares and tiles found on it, selected category ids, alignment and acquisition time.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.Common.Types;
using Applications.SciencesAppsShared.Types.Sessions;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.AtlasImport
{
    public class AtlasDto
    {
        public int Id { get; set; }
        public string AtlasImagePath { get; set; }
        public ImageFileFormat AtlasImageFileFormat { get; set; }
        public string OutputFolder { get; set; }
        public string SessionStorageFolder { get; set; }
        /// <summary>
        /// All three lists and AtlasAlignment stay null until a caller assigns them.
        /// </summary>
        public IList<GridSquareDto> GridSquares { get; set; }
        public IList<TileDto> Tiles { get; set; }
        public IList<int> SelectedCategories { get; set; }
        public AtlasAlignmentDto AtlasAlignment { get; set; }
        public DateTime AcquisitionDateTime { get; set; }
    }
}
