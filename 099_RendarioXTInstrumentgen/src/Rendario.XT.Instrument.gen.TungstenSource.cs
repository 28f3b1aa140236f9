/*
 * Declares the tungsten source as a creatable COM interface with no events; calling new on it
 * creates a TungstenSourceClass.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, CoClass(typeof(TungstenSourceClass)), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("bbff5d8a-753b-4bc1-9d81-7d3eb02ebe80")]
    public interface TungstenSource : ITungstenSource
    {
    }
}
