/*
 * Reports whether screening data is initialized, with an error description.
 */
namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto
{
    public class ScreeningDataCheckDto
    {
        public bool IsInitialized { get; set; }

        public string ErrorDescription { get; set; }
    }
}
