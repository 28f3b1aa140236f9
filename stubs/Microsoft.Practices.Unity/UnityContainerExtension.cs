// Stand-in for Microsoft.Practices.Unity.UnityContainerExtension (old Unity API): an extension that
// a container runs when it is added, with the context it may change.
namespace Microsoft.Practices.Unity
{
    public abstract class UnityContainerExtension
    {
        public IUnityContainer Container { get; private set; }

        protected ExtensionContext Context { get; private set; }

        internal void InitializeExtension(IUnityContainer container, ExtensionContext context)
        {
            Container = container;
            Context = context;
            Initialize();
        }

        protected abstract void Initialize();
    }
}
