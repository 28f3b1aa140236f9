/*
 * Handler shape for flip progress, receiving the percentage as an int.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.InteropServices;


    [ComVisible(false)]
    public delegate void IAutomaticQuickFlipGridHolderControlEvents_OnFlipGridHoldersToStateProgressChangedEventHandler([In] int lPercentage);
}
