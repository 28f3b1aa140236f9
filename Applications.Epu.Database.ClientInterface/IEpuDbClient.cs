namespace Applications.Epu.Database.ClientInterface
{
    /// <summary>
    /// The client of EPU's database. No part implements or calls it; the shell's container only hands it out.
    /// </summary>
    public interface IEpuDbClient
    {
    }
}
