/*
 * Handler shape for a went-idle event that receives one int value.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.InteropServices;



    [ComVisible(false)]
    public delegate void IAutoIdleControlEvents_OnWentIdleEventHandler([In] int lData);
}
