// Stand-in for Microsoft.Practices.ObjectBuilder2.IBuilderStrategy (old Unity API): a step that the
// container runs before and after it builds or tears down an object.
namespace Microsoft.Practices.ObjectBuilder2
{
    public interface IBuilderStrategy
    {
        void PreBuildUp(IBuilderContext context);

        void PostBuildUp(IBuilderContext context);

        void PreTearDown(IBuilderContext context);

        void PostTearDown(IBuilderContext context);
    }
}
