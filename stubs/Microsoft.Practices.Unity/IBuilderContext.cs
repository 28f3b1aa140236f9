// Stand-in for Microsoft.Practices.ObjectBuilder2.IBuilderContext (old Unity API): what the container
// is building.
namespace Microsoft.Practices.ObjectBuilder2
{
    public interface IBuilderContext
    {
        NamedTypeBuildKey BuildKey { get; }
    }
}
