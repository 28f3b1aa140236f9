/*
 * Result of loading a cartridge; Succeeded defaults to false and ResultMessage to an empty string
 * rather than null.
 */
using Applications.SciencesAppsShared.GridAtlas.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto
{
    public class LoadCartridgeResultDto
    {
        public bool Succeeded { get; set; }
        public FailureTypeEnum FailureType { get; set; }
        public string ResultMessage { get; set; }= string.Empty;
    }
}
