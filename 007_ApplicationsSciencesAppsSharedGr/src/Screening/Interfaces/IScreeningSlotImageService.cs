/*
 * Fetches the atlas image for a given slot id as an asynchronous task.
 */
using Rendario.SharedObjects;
using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Service.Screening.Interfaces
{
    public interface IScreeningSlotImageService
    {
        Task<MicroscopeImage> GetAtlasImageForSlotAsync(int slotId);
    }
}
