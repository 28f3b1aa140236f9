/*
 * Logs the full type name of each object before the container builds it. It skips a null or empty
 * name and any name starting with "Prism.", so framework types are not logged.
 */
using Rendario.Applications.Common.Logging;
using Microsoft.Practices.ObjectBuilder2;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    internal class PreCreationStrategy : CreationStrategy
    {
        private static readonly LogMessage Log = new LogMessage(nameof(PreCreationStrategy), typeof(PreCreationStrategy));
        public override void PreBuildUp(IBuilderContext context)
        {
            string typeString = context.BuildKey.Type.FullName;
            if(string.IsNullOrEmpty(typeString) || typeString.StartsWith("Prism."))
            {
                return; 
            }

            Log.Developer2.Information($"Creating object of type {typeString}");
        }
    }
}
