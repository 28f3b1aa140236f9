/*
 * Holds the endpoint URLs the proxy factory passes to each proxy: the four required URLs can be
 * set only through the constructor, while the optional ones can be changed afterwards.
 */
namespace Core.Shared.DMPProxies.Services
{
    public sealed class EntitySettings
    {
        // required params
        public string ProjectsUrl { get; }
        public string ExperimentsUrl { get; }
        public string WorkflowsUrl { get; }
        public string StepsUrl { get; }

        // optional params
        public string DatasetsUrl { get; set; }
        public string GridsUrl { get; set; }
        public string FilesUrl { get; set; }
        public string PropertiesUrl { get; set; }
        public string SamplesUrl { get; set; }
        public string ThumbnailsUrl { get; set; }

        /// <summary>
        /// Every argument is stored as given, null included; the order datasets, grids, files,
        /// properties, samples, thumbnails must match the builder's call.
        /// </summary>
        public EntitySettings(string projectsUrl, string experimentsUrl, string workflowsUrl, string stepsUrl,
                                string datasetsUrl, string gridsUrl, string filesUrl, string propertiesUrl, 
                                string samplesUrl, string thumbnailsUrl)
        {
            ProjectsUrl = projectsUrl;
            ExperimentsUrl = experimentsUrl;
            WorkflowsUrl = workflowsUrl;
            StepsUrl = stepsUrl;
            DatasetsUrl = datasetsUrl;
            GridsUrl = gridsUrl;
            FilesUrl = filesUrl;
            PropertiesUrl = propertiesUrl;
            SamplesUrl = samplesUrl;
            ThumbnailsUrl = thumbnailsUrl;
        }
    }
}
