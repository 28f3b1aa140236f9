/*
 * A sample loader cassette: its Id and Name, whether it supports docking and an inventory, its
 * docking state with a change event, and its slots.
 */
using System;

namespace Rendario.Applications.Common.Omp.Interface.SampleLoading
{
    public interface ICassette
    {
        string Id { get; }
        string Name { get; }
        bool SupportsDocking { get; }
        DockingState DockingState { get; }
        event Action<SampleLoaderEventArgs<ICassette, DockingState>> DockingStateChanged;
        bool SupportsInventory { get; }
        ICassetteSlot[] Slots { get; }
    }
}
