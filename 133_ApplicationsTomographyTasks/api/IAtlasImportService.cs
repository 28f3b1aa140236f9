// Added: a type that files of this assembly name; its members come with the files that use them, which are not built yet.
namespace Applications.SciencesAppsShared.GridAtlas.BussinessLogic.AtlasImport
{
    public interface IAtlasImportService
    {
    }
}
