namespace Applications.SciencesAppsShared.GridAtlas.Service.Screening.Interfaces
{
    /// <summary>
    /// Step of the fluent chain that follows slot creation: the status updates of the new slots.
    /// </summary>
    public interface IUpdateScreeningSlotStatus
    {
    }
}
