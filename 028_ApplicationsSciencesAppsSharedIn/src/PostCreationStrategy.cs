/*
 * Logs the full type name of each object after the container has built it. Types whose name is
 * null or empty, or begins with "Prism.", are skipped so framework objects stay out of the log.
 */
using Rendario.Applications.Common.Logging;
using Microsoft.Practices.ObjectBuilder2;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    internal class PostCreationStrategy : CreationStrategy
    {
        private static readonly LogMessage Log = new LogMessage(nameof(PostCreationStrategy), typeof(PostCreationStrategy));
        public override void PostBuildUp(IBuilderContext context)
        {
            string typeString = context.BuildKey.Type.FullName; 
            if (string.IsNullOrEmpty(typeString) || typeString.StartsWith("Prism."))
            {
                return;
            }
            
            Log.Developer2.Information($"Created object of type {typeString}");
        }
    }
}
