/*
 * Gives ObjectBuilder strategies empty virtual versions of all four build-up and tear-down hooks,
 * so a subclass overrides only the hook it needs and the rest do nothing.
 */
using Microsoft.Practices.ObjectBuilder2;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    internal abstract class CreationStrategy : IBuilderStrategy
    {
        public virtual void PreBuildUp(IBuilderContext context)
        {
        }

        public virtual void PostBuildUp(IBuilderContext context)
        {
        }

        public virtual void PreTearDown(IBuilderContext context)
        {
        }

        public virtual void PostTearDown(IBuilderContext context)
        {
        }
    }
}
