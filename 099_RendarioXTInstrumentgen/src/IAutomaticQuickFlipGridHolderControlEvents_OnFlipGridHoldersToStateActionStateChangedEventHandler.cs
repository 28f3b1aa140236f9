/*
 * Handler shape for the flip action's state change, receiving the new enActionState.
 */
namespace Rendario.XT.Instrument.gen
{
    using Rendario.XT.Common.gen;
    using System.Runtime.InteropServices;


    [ComVisible(false)]
    public delegate void IAutomaticQuickFlipGridHolderControlEvents_OnFlipGridHoldersToStateActionStateChangedEventHandler([In] enActionState enValue);
}
