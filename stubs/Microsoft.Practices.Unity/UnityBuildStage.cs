// Stand-in for Microsoft.Practices.Unity.ObjectBuilder.UnityBuildStage (old Unity API): the stages of
// building an object, in order, that a strategy is added at.
namespace Microsoft.Practices.Unity.ObjectBuilder
{
    public enum UnityBuildStage
    {
        Setup,
        TypeMapping,
        Lifetime,
        PreCreation,
        Creation,
        Initialization,
        PostInitialization
    }
}
