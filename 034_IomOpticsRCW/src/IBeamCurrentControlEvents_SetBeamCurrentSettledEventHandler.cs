/*
 * Delegate matching SetBeamCurrentSettled's double parameter; ComVisible(false) keeps it out of
 * COM type export.
 */
namespace IomOpticsRCW
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IBeamCurrentControlEvents_SetBeamCurrentSettledEventHandler([In] double beamCurrentSet);
}
