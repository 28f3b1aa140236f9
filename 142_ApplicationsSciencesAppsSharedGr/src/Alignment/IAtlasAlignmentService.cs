/*
 * Contract for running atlas alignment on a file path asynchronously with a bool result, plus an
 * AtlasAlignmentPerformed event.
 */
using System;
using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    public interface IAtlasAlignmentService
    {
        event EventHandler<AlignmentTransformationEventArgs> AtlasAlignmentPerformed;
        Task<bool> PerformAtlasAlignment(string atlasFilePath);
    }
}
