/*
 * Delegate matching AvailableChanged's single bool parameter; ComVisible(false) keeps it out of
 * COM type export.
 */
namespace IomOpticsRCW
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IBeamCurrentControlEvents_AvailableChangedEventHandler([In] bool val);
}
