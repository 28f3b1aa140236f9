/*
 * Serves as a base for the mode-setting object that SetMode returns, holding a wrapped object for
 * subclasses. Mode and ReleaseMode are reached only through the explicit IAutoBeamBlankModeSetting
 * members. ReleaseMode goes through COMUtils.Try with OpticsException and a message override, like
 * the auto beam blank calls.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.VallaRex.IOM4;
namespace JalsaFen.VallaRex.Base;
public abstract class AutoBeamBlankModeSettingBase<TIOMIAutoBeamBlankModeSetting> : DisposableObjectBase, IAutoBeamBlankModeSetting where TIOMIAutoBeamBlankModeSetting : class
{
    protected abstract AutoBeamBlankMode Mode { get; }
    protected abstract void ReleaseMode();
    protected AutoBeamBlankModeSettingBase(TIOMIAutoBeamBlankModeSetting autoBeamBlankModeSetting) => IOMAutoBeamBlankModeSetting = autoBeamBlankModeSetting;
    protected TIOMIAutoBeamBlankModeSetting IOMAutoBeamBlankModeSetting { get; }
    AutoBeamBlankMode IAutoBeamBlankModeSetting.Mode => Mode;
    /// <summary>
    /// new Action(ReleaseMode) binds the protected abstract method, so the subclass override runs
    /// inside COMUtils.Try.
    /// </summary>
    void IAutoBeamBlankModeSetting.ReleaseMode() => COMUtils.Try(new Action(ReleaseMode), typeof(OpticsException), x => x.OverrideCOMMessage(nameof(ReleaseMode)));
}
