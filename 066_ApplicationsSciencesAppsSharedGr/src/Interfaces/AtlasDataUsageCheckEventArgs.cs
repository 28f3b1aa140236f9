/*
 * Event data holding a slot id, an atlas location reference, a flag for whether the atlas data is
 * unused and two text fields, all freely settable.
 */
using System;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces
{
    public class AtlasDataUsageCheckEventArgs : EventArgs
    {
        public int InputSlotId { get; set; }

        public string InputAtlasLocationReference { get; set; }

        public bool IsAtlasDataUnused { get; set; }

        public string Description { get; set; }

        public string AtlasDataUsageType { get; set; }
    }
}
