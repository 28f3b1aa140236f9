// Stand-in for the old Unity API's staged strategy chain (Microsoft.Practices.ObjectBuilder2): adds a
// strategy at a build stage of the served Unity 5.11 container, which calls it for each object it builds.
using System;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Unity.ObjectBuilder;

namespace Microsoft.Practices.Unity
{
    /// <summary>
    /// Adds an old-API strategy at the served container's stage of the same name; only its build-up
    /// calls are passed on, so its teardown methods never run, unlike in old Unity.
    /// </summary>
    public class StagedStrategyChain
    {
        private readonly global::Unity.Extension.ExtensionContext inner;

        internal StagedStrategyChain(global::Unity.Extension.ExtensionContext inner)
        {
            this.inner = inner;
        }

        public void Add(IBuilderStrategy strategy, UnityBuildStage stage)
        {
            inner.Strategies.Add(new StrategyAdapter(strategy),
                (global::Unity.Builder.UnityBuildStage)Enum.Parse(typeof(global::Unity.Builder.UnityBuildStage), stage.ToString()));
        }

        private sealed class StrategyAdapter : global::Unity.Strategies.BuilderStrategy
        {
            private readonly IBuilderStrategy strategy;

            public StrategyAdapter(IBuilderStrategy strategy)
            {
                this.strategy = strategy;
            }

            public override void PreBuildUp(ref global::Unity.Builder.BuilderContext context)
            {
                strategy.PreBuildUp(new Context(context.Type ?? context.RegistrationType, context.Name));
            }

            public override void PostBuildUp(ref global::Unity.Builder.BuilderContext context)
            {
                strategy.PostBuildUp(new Context(context.Type ?? context.RegistrationType, context.Name));
            }
        }

        private sealed class Context : IBuilderContext
        {
            public Context(Type type, string name)
            {
                BuildKey = new NamedTypeBuildKey(type, name);
            }

            public NamedTypeBuildKey BuildKey { get; private set; }
        }
    }
}
