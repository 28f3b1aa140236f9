/*
 * Declares a parameterless callback type for the OnLUTChanged event, hidden from COM.
 */
namespace Rendario.Imaging.gen
{
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _ILUTEvents_OnLUTChangedEventHandler();
}
