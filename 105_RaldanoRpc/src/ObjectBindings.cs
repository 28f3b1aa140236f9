/*
 * Immutable pair of channel and scope that ClientObjectFactory passes to each registered factory
 * method.
 */
namespace Raldano.Rpc
{
    public class ObjectBindings
    {
        public ObjectBindings(IChannel channel, IScope scope)
        {
            this.Channel = channel;
            this.Scope = scope;
        }

        public IChannel Channel { get; }

        public IScope Scope { get; }
    }
}
