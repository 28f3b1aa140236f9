/*
 * Values run from 0 to 2 with no gaps and carry no bit meaning.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    public enum PostLoadActionSetup
    {
        
        PostLoadActionSetup_No = 0,
        
        PostLoadActionSetup_Yes = 1,
        
        PostLoadActionSetup_UserSelection = 2,
    }
}
