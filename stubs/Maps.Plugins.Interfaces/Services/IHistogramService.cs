// Stands in for the Maps host's histogram service, which keeps a histogram per channel; the host hands it in.
using System;

namespace Maps.Plugins.Interfaces.Services
{
    public interface IHistogramService
    {
        IHistogram GetHistogram(Guid channelGuid);

        void UnregisterHistogram(Guid channelGuid);
    }
}
