// Stand-in for Microsoft.Practices.Unity.UnityContainerExtension (old Unity API): an extension that
// a container runs when it is added.
namespace Microsoft.Practices.Unity
{
    public abstract class UnityContainerExtension
    {
        public IUnityContainer Container { get; private set; }

        internal void InitializeExtension(IUnityContainer container)
        {
            Container = container;
            Initialize();
        }

        protected abstract void Initialize();
    }
}
