/*
 * Wraps a COM class so managed code can create it and run Execute with enNormalization values.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsRCW
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("FC52DAD2-58D3-4722-ACCF-0770FCD86ADB")]
	[ComSourceInterfaces("IomOpticsRCW.INormalizationEvents\u0000\u0000")]
	public class CoNormalizationClass : INormalization, CoNormalization, INormalizationEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Execute([In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] enNormalization[] val);
	}
}
