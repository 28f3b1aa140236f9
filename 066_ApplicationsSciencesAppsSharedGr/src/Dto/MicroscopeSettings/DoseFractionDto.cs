/*
 * Marks one dose fraction by its start and end frame numbers.
 */
namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings
{
    public class DoseFractionDto
    {
        public int StartFrameNumber { get; set; }

        public int EndFrameNumber { get; set; }
    }
}
