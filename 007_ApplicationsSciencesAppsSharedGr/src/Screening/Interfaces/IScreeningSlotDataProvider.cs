/*
 * Gives all screening slots as a read-only list, one slot by its number, and a method that creates
 * slots and returns them.
 */
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.GridAtlas.Service.Screening.Interfaces
{
    public interface IScreeningSlotDataProvider
    {
        IReadOnlyList<IScreeningSlot> GetScreeningSlots();
        IScreeningSlot GetScreeningSlot(int slotNumber);
        IReadOnlyList<IScreeningSlot> CreateScreeningSlots();
    }
}
