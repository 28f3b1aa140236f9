/*
 * Pairs an object with the TInterface proxy that SalLogger.Wrap returns for it, created once in
 * the constructor; ClassInstance reaches the object directly, bypassing the proxy, while Proxy
 * exposes the wrapped interface.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class SalProxyHelper<TClass, TInterface> where TClass : TInterface
    {
        private TClass instance;
        private TInterface proxy;

        public SalProxyHelper(TClass instance)
        {
            this.instance = instance;
            this.proxy = SalLogger.Wrap<TInterface>(this.instance);
        }

        public TClass ClassInstance
        {
            get { return this.instance; }
        }

        public TInterface Proxy
        {
            get { return this.proxy; }
        }
    }
}
