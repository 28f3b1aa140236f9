/*
 * Collects endpoint URLs through chained With methods, each storing one value and returning the
 * same builder, and turns them into EntitySettings through Build or an implicit conversion. A
 * static Build derives every URL from an entity base URL and a storage base URL. The static
 * activities helper lets the datasets proxy reach the activities endpoint that sits beside the
 * datasets endpoint.
 */
namespace Core.Shared.DMPProxies.Services
{
    public sealed class EntitySettingsBuilder
    {
        // required params
        private string ProjectsUrl { get; set; }
        private string ExperimentsUrl { get; set; }
        private string WorkflowsUrl { get; set; }
        private string StepsUrl { get; set; }

        // optional params
        private string DatasetUrl { get; set; }
        private string FileUrl { get; set; }
        private string PropertyUrl { get; set; }
        private string GridUrl { get; set; }
        private string SampleUrl { get; set; }
        private string ThumbnailsUrl { get; set; }

        /// <summary>
        /// Setters may be called repeatedly and the last value wins; any URL never set reaches
        /// EntitySettings as null.
        /// </summary>
        public EntitySettingsBuilder WithProjectsUrl(string projectsUrl)
        {
            ProjectsUrl = projectsUrl;
            return this;
        }

        public EntitySettingsBuilder WithExperimentsUrl(string experimentsUrl)
        {
            ExperimentsUrl = experimentsUrl;
            return this;
        }

        public EntitySettingsBuilder WithWorkflowsUrl(string workflowsUrl)
        {
            WorkflowsUrl = workflowsUrl;
            return this;
        }

        public EntitySettingsBuilder WithStepsUrl(string stepsUrl)
        {
            StepsUrl = stepsUrl;
            return this;
        }

        public EntitySettingsBuilder WithDatasetUrl(string dataset)
        {
            DatasetUrl = dataset;
            return this;
        }

        public EntitySettingsBuilder WithFileUrl(string file)
        {
            FileUrl = file;
            return this;
        }

        public EntitySettingsBuilder WithPropertyUrl(string property)
        {
            PropertyUrl = property;
            return this;
        }

        public EntitySettingsBuilder WithGridsUrl(string gridsUrl)
        {
            GridUrl = gridsUrl;
            return this;
        }

        public EntitySettingsBuilder WithSamplesUrl(string samplesUrl)
        {
            SampleUrl = samplesUrl;
            return this;
        }

        public EntitySettingsBuilder WithThumbnailsUrl(string thumbnailsUrl)
        {
            ThumbnailsUrl = thumbnailsUrl;
            return this;
        }

        /// <summary>
        /// Each call creates a new EntitySettings from the current values, so the builder can be
        /// changed and built again.
        /// </summary>
        public EntitySettings Build() 
        {
            // The argument order follows the EntitySettings constructor, which puts grids before
            // files and properties.
            return new EntitySettings(ProjectsUrl, ExperimentsUrl, WorkflowsUrl, StepsUrl, DatasetUrl, GridUrl, FileUrl, PropertyUrl, SampleUrl, ThumbnailsUrl);
        }

        /// <summary>
        /// Thumbnails are the only URL built from the storage base, as storage base plus /files;
        /// every other URL appends /api/ and the entity name to the entity base.
        /// </summary>
        public static EntitySettings Build(string entityBaseURL, string storageBaseURL) 
        {
            return 
                new EntitySettingsBuilder()
                .WithProjectsUrl(entityBaseURL + "/api/projects")
                .WithExperimentsUrl(entityBaseURL + "/api/experiments")
                .WithWorkflowsUrl(entityBaseURL + "/api/workflows")
                .WithStepsUrl(entityBaseURL + "/api/steps")
                .WithPropertyUrl(entityBaseURL + "/api/properties")
                .WithFileUrl(entityBaseURL + "/api/files")
                .WithDatasetUrl(entityBaseURL + "/api/datasets")
                .WithGridsUrl(entityBaseURL + "/api/grids")
                .WithSamplesUrl(entityBaseURL + "/api/samples")
                .WithThumbnailsUrl(storageBaseURL + "/files")
                .Build();
        }

        public static implicit operator EntitySettings(EntitySettingsBuilder instance)
        {
            // Converting a null builder this way throws NullReferenceException.
            return instance.Build();
        }

        /// <summary>
        /// Get the activities Url endpoint based on datasets Url
        /// </summary>
        public static string GetActivitiesUrlViaDatasetsUrl(string datasetsUrl)
        {
            if (string.IsNullOrEmpty(datasetsUrl))
            {
                // An empty string signals failure; the datasets proxy turns it into an
                // InvalidOperationException.
                return string.Empty;
            }

            // Only URLs ending in this segment are converted, so a datasets URL from the static
            // Build matches only when the entity base ends in /api/entity, e.g.
            // X/api/entity/api/datasets becomes X/api/entity/api/activities.
            const string DatasetsEntrypoint = "api/entity/api/datasets";
            const string ActivitiesEntrypoint = "api/entity/api/activities";

            if (!datasetsUrl.EndsWith(DatasetsEntrypoint))
            {
                return string.Empty;
            }

            return datasetsUrl.Replace(DatasetsEntrypoint, ActivitiesEntrypoint);
        }
    }
}
