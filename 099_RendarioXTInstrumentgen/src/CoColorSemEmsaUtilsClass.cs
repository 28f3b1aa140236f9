/*
 * Coclass that builds an EMSA object from spectrum data, then adds metadata to it. Both calls
 * handle the EMSA object as a bare IUnknown.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [ComImportAttribute()]
    [GuidAttribute("7EDAF256-2101-424D-9142-340BF80D8D1B")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public partial class CoColorSemEmsaUtilsClass : IColorSemEmsaUtils, CoColorSemEmsaUtils {
        
        /// <summary>
        /// Takes the metadata interface and the uint array that the spectrum methods of
        /// CoColorSemEdsSourceClass return. It gives back an IUnknown that can be passed to
        /// AddTauMetadataToEmsa.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
        public virtual extern object CreateEmsaFromSpectrum([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CoColorSemSpectrumMetadata metadata, [InAttribute()] uint[] energies);
        
        /// <summary>
        /// Changes the passed object in place. Nothing is returned, so the caller keeps its own
        /// reference.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddTauMetadataToEmsa([InAttribute()] [MarshalAsAttribute(UnmanagedType.IUnknown)] object emsa);
    }
}
