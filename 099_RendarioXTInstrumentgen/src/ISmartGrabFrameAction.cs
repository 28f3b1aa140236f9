/*
 * Declares a dual COM action, extending the common IAction, for smart frame integration. It can
 * start, abort or cancel the action, launch an integration run with a full set of scan parameters,
 * and check such a set beforehand. The launch method and the check method take the same eleven
 * parameters in the same order, so one set of values can be validated and then passed on
 * unchanged.
 */
namespace Rendario.XT.Instrument.gen
{

  [System.Runtime.InteropServices.GuidAttribute("4AB00715-38C5-4468-81AC-267DC01188F5")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
  [System.Runtime.InteropServices.ComImport()]
  public interface ISmartGrabFrameAction : Rendario.XT.Common.gen.IAction
  {
    
    /// <summary>
    /// CallType is required here with no default, unlike SetTargetValue on the state control
    /// interfaces.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Start([System.Runtime.InteropServices.InAttribute()] Rendario.XT.Common.gen.enCallType CallType);
    
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Abort();
    
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Cancel();
    
    /// <summary>
    /// DwellTime is the only floating-point setting; the other numeric settings are ints and the
    /// last four are flags. The order matches the validation method below.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(100)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void StartSmartFrameIntegration([System.Runtime.InteropServices.InAttribute()] int ImageWidth, [System.Runtime.InteropServices.InAttribute()] int ImageHeight, [System.Runtime.InteropServices.InAttribute()] int ImageDepth, [System.Runtime.InteropServices.InAttribute()] double DwellTime, [System.Runtime.InteropServices.InAttribute()] int FrameCount, [System.Runtime.InteropServices.InAttribute()] int LineIntegration, [System.Runtime.InteropServices.InAttribute()] int ScanInterlacing, [System.Runtime.InteropServices.InAttribute()] bool DriftCorrected, [System.Runtime.InteropServices.InAttribute()] bool ContinuousScan, [System.Runtime.InteropServices.InAttribute()] bool IsHDR, [System.Runtime.InteropServices.InAttribute()] bool SFIAutoterminated);
    
    /// <summary>
    /// Returns whether the set is acceptable and reports a hint through an out BSTR. C# callers
    /// must supply an out string even when they only want the bool, and the hint text is set by the
    /// implementation.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(101)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    bool AreSmartFrameIntegrationParametersValid([System.Runtime.InteropServices.InAttribute()] int ImageWidth, [System.Runtime.InteropServices.InAttribute()] int ImageHeight, [System.Runtime.InteropServices.InAttribute()] int ImageDepth, [System.Runtime.InteropServices.InAttribute()] double DwellTime, [System.Runtime.InteropServices.InAttribute()] int FrameCount, [System.Runtime.InteropServices.InAttribute()] int LineIntegration, [System.Runtime.InteropServices.InAttribute()] int ScanInterlacing, [System.Runtime.InteropServices.InAttribute()] bool DriftCorrected, [System.Runtime.InteropServices.InAttribute()] bool ContinuousScan, [System.Runtime.InteropServices.InAttribute()] bool IsHDR, [System.Runtime.InteropServices.InAttribute()] bool SFIAutoterminated, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Hint);
  }
}
