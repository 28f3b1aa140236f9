/*
 * Exposes a wrapped auto beam blank object through IAutoBeamBlank. Subclasses supply the protected
 * abstract members, and each explicit interface method forwards to its matching member through
 * COMUtils.Try. Each call passes typeof(OpticsException) and a callback that applies
 * OverrideCOMMessage with the method's name. Mode changes reach subscribers only when a subclass
 * calls RaiseAutoBeamBlankModeChanged, which posts the event through the platform dispatcher.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using JalsaFen.Core.Utilities.Dispatchers;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.Core.Utilities.Models;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.IOM4;
namespace JalsaFen.VallaRex.Base;
public abstract class AutoBeamBlankBase<TIOMIAutoBeamBlank> : CacheableModel, IAutoBeamBlank where TIOMIAutoBeamBlank : class
{
    protected abstract bool IsAvailable { get; }
    protected abstract IAutoBeamBlankModeSetting SetMode(AutoBeamBlankMode mode);
    protected abstract AutoBeamBlankMode GetMode();
    protected abstract AutoBeamBlankMode GetDefaultMode();
    protected abstract bool SupportsMode(AutoBeamBlankMode mode);
    private event EventHandler<AutoBeamBlankMode> AutoBeamBlankModeChanged;
    protected IPlatformAccess PlatformAccess { get; }
    protected AutoBeamBlankBase(TIOMIAutoBeamBlank autoBeamBlank, IDisposeStack disposeStack, IPlatformAccess platformAccess)
        : base(disposeStack)
    {
        // Only platformAccess is null-checked here; autoBeamBlank is stored exactly as passed,
        // null included.
        PlatformAccess = platformAccess.ThrowWhenNull(nameof(platformAccess));
        IOMAutoBeamBlank = autoBeamBlank;
    }
    protected TIOMIAutoBeamBlank IOMAutoBeamBlank { get; }
    protected void RaiseAutoBeamBlankModeChanged(AutoBeamBlankMode mode)
    {
        // The lambda reads the event field when the dispatcher runs it, not at this call, so
        // handlers added or removed in between are honoured; mode is captured now.
        PlatformAccess.EventDispatcher.Post(() => AutoBeamBlankModeChanged?.Invoke(this, mode), DispatcherPriority.ApplicationIdle);
    }
    bool IAutoBeamBlank.IsAvailable => IsAvailable;
    /// <summary>
    /// Forwarding to the private event makes interface subscribers share the delegate that
    /// RaiseAutoBeamBlankModeChanged invokes.
    /// </summary>
    event EventHandler<AutoBeamBlankMode> IAutoBeamBlank.AutoBeamBlankModeChanged
    {
        add => AutoBeamBlankModeChanged += value;
        remove => AutoBeamBlankModeChanged -= value;
    }
    IAutoBeamBlankModeSetting IAutoBeamBlank.SetMode(AutoBeamBlankMode mode) => COMUtils.Try(() => SetMode(mode), typeof(OpticsException), x => x.OverrideCOMMessage(nameof(SetMode)));
    AutoBeamBlankMode IAutoBeamBlank.GetMode() => COMUtils.Try(new Func<AutoBeamBlankMode>(GetMode), typeof(OpticsException), x => x.OverrideCOMMessage(nameof(GetMode)));
    AutoBeamBlankMode IAutoBeamBlank.GetDefaultMode() => COMUtils.Try(new Func<AutoBeamBlankMode>(GetDefaultMode), typeof(OpticsException), x => x.OverrideCOMMessage(nameof(GetDefaultMode)));
    bool IAutoBeamBlank.SupportsMode(AutoBeamBlankMode mode) => COMUtils.Try(() => SupportsMode(mode), typeof(OpticsException), x => x.OverrideCOMMessage(nameof(SupportsMode)));
}
