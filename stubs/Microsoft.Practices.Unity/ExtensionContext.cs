// Stand-in for Microsoft.Practices.Unity.ExtensionContext (old Unity API): what an extension may
// change in its container, the strategies that build objects.
namespace Microsoft.Practices.Unity
{
    public class ExtensionContext
    {
        internal ExtensionContext(global::Unity.Extension.ExtensionContext inner)
        {
            Strategies = new StagedStrategyChain(inner);
        }

        public StagedStrategyChain Strategies { get; private set; }
    }
}
