using System.Collections.Generic;
using Raldano.Exceptions.Infrastructure;

namespace Raldano.Rpc
{
    /// <summary>
    /// The gate of a scope's own service: the scope serves its objects back to a service through the
    /// reverse gate of each channel that carried one of them out.
    /// </summary>
    internal class ReverseGate : IGate
    {
        private readonly object channelsLock = new object();
        private readonly HashSet<IGate> attachedGates = new HashSet<IGate>();
        private IService service;

        public void AttachService(IService service)
        {
            this.service = service;
        }

        public void AttachChannel(IChannel channel)
        {
            if (service == null || !(channel is IReverseCapableChannel reverseCapableChannel))
            {
                return;
            }
            var channelGate = reverseCapableChannel.GetReverseGate();
            lock (channelsLock)
            {
                if (attachedGates.Add(channelGate))
                {
                    channelGate.AttachService(service);
                }
            }
        }

        public IChannel GetLoopbackChannel()
        {
            throw new InfrastructureException("Cannot provide loopback channel based on a scope's reverse gate.");
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}
