/*
 * Stores the identity of one wafer sample: an index, batch, container and wafer IDs, and a name.
 * All are fixed by the constructor and returned unchanged by read-only properties.
 * EnablePostLoadActions records its flag in the only mutable field.
 */
namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// Represents a Wafer sample, suitable for loading on EFEM wafer holders.
    /// </summary>
    public class WaferSample : IWaferSample
    {
        private readonly int index;
        private readonly string batchID;
        private readonly string containerID;
        private readonly string waferId;
        private readonly string name;

        private bool enablePostLoadActions;

        /// <summary>
        /// No argument is checked, so null IDs or a negative index are stored as given; the
        /// function group passes index 0.
        /// </summary>
        public WaferSample(int index, string batchID, string containerID, string waferId, string name)
        {
            this.index = index;
            this.batchID = batchID;
            this.containerID = containerID;
            this.waferId = waferId;
            this.name = name;
        }
        public string BatchId
        {
            get { return batchID; }
        }

        public string ContainerId
        {
            get { return containerID; }
        }

        public void EnablePostLoadActions(bool enable)
        {
            this.enablePostLoadActions = enable;
        }

        public int Index
        {
            get { return index; }
        }

        public string WaferId
        {
            get { return waferId; }
        }

        public string Name
        {
            get { return name; }
        }
    }
}
