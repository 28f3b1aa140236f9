/*
 * Coclass whose single declared method compares the object with another instance reached through
 * its COM interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [ComImportAttribute()]
    [GuidAttribute("27BD03B1-6CF8-493D-8271-DACA629A535A")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public partial class CoColorSemContextBoundParametersClass : IColorSemContextBoundParameters, CoColorSemContextBoundParameters {
        
        /// <summary>
        /// This method overloads object.Equals rather than overriding it. A call whose argument has
        /// static type object binds to the managed base method, not to this native comparison.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool Equals([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CoColorSemContextBoundParameters other);
    }
}
