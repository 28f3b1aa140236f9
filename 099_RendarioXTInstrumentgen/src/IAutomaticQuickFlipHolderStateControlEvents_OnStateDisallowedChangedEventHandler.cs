/*
 * Handler shape for a holder state becoming disallowed, receiving that
 * enAutomaticQuickFlipHolderState.
 */
namespace Rendario.XT.Instrument.gen
{
    using Rendario.XT.Common.gen;
    using System.Runtime.InteropServices;


    [ComVisible(false)]
    public delegate void IAutomaticQuickFlipHolderStateControlEvents_OnStateDisallowedChangedEventHandler([In] enAutomaticQuickFlipHolderState State);
}
