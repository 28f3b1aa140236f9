/*
 * Adds two build strategies to the Unity container: one in the Lifetime stage, which runs before
 * the object is created, and one in the Initialization stage, after construction.
 */
namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using Microsoft.Practices.ObjectBuilder2;
    using Microsoft.Practices.Unity;
    using Microsoft.Practices.Unity.ObjectBuilder;

    internal class LoggingContainerExtension : UnityContainerExtension
    {
        /// <inheritdoc />
        protected override void Initialize()
        {
            this.Context.Strategies.Add(new PreCreationStrategy(), UnityBuildStage.Lifetime);
            this.Context.Strategies.Add(new PostCreationStrategy(), UnityBuildStage.Initialization);
        }
    }
}
