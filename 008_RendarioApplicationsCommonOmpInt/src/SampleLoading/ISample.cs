/*
 * A sample in a slot: its Id and SlotId, an editable description with a change event, and whether
 * it is in a cassette or on the stage.
 */
using System;

namespace Rendario.Applications.Common.Omp.Interface.SampleLoading
{
    public interface ISample
    {
        event Action<SampleLoaderEventArgs<ISample, string>> DescriptionChanged;
        string Id { get; }
        string Description { get; set; }
        string SlotId { get; }
        bool IsInCassetteOrOnStage { get; }
    }
}
