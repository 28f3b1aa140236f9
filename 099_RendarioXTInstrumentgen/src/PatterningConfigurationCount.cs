/*
 * Both members equal 8, so ToString on 8 may give either name.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    public enum PatterningConfigurationCount
    {
        
        PatterningConfigurationCountOfEngines = 8,
        
        PatterningConfigurationCountOfLists = 8,
    }
}
