namespace Applications.EpuD.Datamodel
{
    /// <summary>
    /// An EPU-D session: its name, the folder its acquisitions are stored in, and whether it
    /// acquires a batch of positions.
    /// </summary>
    public class EpuDSession
    {
        public string Name { get; set; }

        public string OutputFolder { get; set; }

        public bool BatchAcquisition { get; set; }
    }
}
