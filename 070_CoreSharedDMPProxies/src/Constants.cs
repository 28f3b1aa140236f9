namespace Core.Shared.DMPProxies
{
    /// <summary>
    /// Names of the data-management services, as keys of the reported versions.
    /// </summary>
    public static class Constants
    {
        public static string DMPEntityService => "DMP Entity Service";

        public static string DMPImportService => "DMP Import Service";
    }
}
