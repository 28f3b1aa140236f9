/*
 * Adapts an acquisition COM auto beam blank object to the platform's auto beam blank base,
 * converting mode values between the COM enumeration and the platform enumeration in both
 * directions. The constructor subscribes to the COM ModeChanged event and pushes that
 * subscription, paired with its removal, onto the dispose stack. Each event is converted and
 * re-raised. SetMode checks support first, then wraps the returned COM setting in
 * AutoBeamBlankModeSetting, whose ReleaseMode disposes and releases that COM instance.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;
using Iom4AcquisitionRCW;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.VallaRex.Base;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.IOM4.Extensions;

namespace JalsaFen.VallaRex.IOM4.Pillar
{
    public sealed class AutoBeamBlank : AutoBeamBlankBase<Iom4AcquisitionRCW.IAutoBeamBlank>
    {
        public AutoBeamBlank(Iom4AcquisitionRCW.IAutoBeamBlank autoBeamBlank, IDisposeStack disposeStack, IPlatformAccess platformAccess) : base(autoBeamBlank, disposeStack, platformAccess)
        {
            SubscribeToEvents(autoBeamBlank);
        }

        private void SubscribeToEvents(Iom4AcquisitionRCW.IAutoBeamBlank autoBeamBlank)
        {
            // The COM object must expose the event interface; otherwise ThrowWhenNull makes
            // construction fail.
            var iomIAutoBeamBlankEvents = autoBeamBlank.As<IAutoBeamBlankEvents_Event>().ThrowWhenNull<IAutoBeamBlankEvents_Event>("IOMIAutoBeamBlankEvents");
            DisposeStack!.Push(iomIAutoBeamBlankEvents!.Associate(obj => obj.ModeChanged += new _IAutoBeamBlankEvents_ModeChangedEventHandler(OnModeChanged), obj => obj.ModeChanged -= new _IAutoBeamBlankEvents_ModeChangedEventHandler(OnModeChanged)));
        }

        /// <summary>
        /// The COM event delivers the mode as an int, so it is cast to the COM enumeration before
        /// mapping.
        /// </summary>
        private void OnModeChanged(int mode) => RaiseAutoBeamBlankModeChanged(((Iom4AcquisitionRCW.AutoBeamBlankMode)mode).ToOmpAutoBeamBlankMode());

        /// <summary>
        /// Reported as available unconditionally; individual modes are checked through
        /// SupportsMode.
        /// </summary>
        protected override bool IsAvailable => true;

        protected override Rendario.Applications.Common.Omp.Interface.IAutoBeamBlankModeSetting SetMode(Rendario.Applications.Common.Omp.Interface.Types.AutoBeamBlankMode mode)
        {
            if (!SupportsMode(mode))
                throw new NotSupportedException($"Auto beam blank mode '{mode}' is not supported.");
            // If the COM result is not an IAutoBeamBlankModeSetting, the as cast passes null,
            // which the setting's nullable constructor parameter accepts.
            return new AutoBeamBlankModeSetting(mode, IOMAutoBeamBlank.SetMode((int)mode) as Iom4AcquisitionRCW.IAutoBeamBlankModeSetting);
        }

        protected override Rendario.Applications.Common.Omp.Interface.Types.AutoBeamBlankMode GetMode() => ((Iom4AcquisitionRCW.AutoBeamBlankMode)IOMAutoBeamBlank!.Mode).ToOmpAutoBeamBlankMode();

        protected override Rendario.Applications.Common.Omp.Interface.Types.AutoBeamBlankMode GetDefaultMode() => ((Iom4AcquisitionRCW.AutoBeamBlankMode)IOMAutoBeamBlank!.DefaultMode).ToOmpAutoBeamBlankMode();

        protected override bool SupportsMode(Rendario.Applications.Common.Omp.Interface.Types.AutoBeamBlankMode mode) => IOMAutoBeamBlank!.get_SupportsMode((int)mode.ToIomAutoBeamBlankMode());
    }

    public sealed class AutoBeamBlankModeSetting : AutoBeamBlankModeSettingBase<Iom4AcquisitionRCW.IAutoBeamBlankModeSetting>
    {
        private bool Released { get; set; }

        protected override Rendario.Applications.Common.Omp.Interface.Types.AutoBeamBlankMode Mode { get; }

        public AutoBeamBlankModeSetting(Rendario.Applications.Common.Omp.Interface.Types.AutoBeamBlankMode mode, Iom4AcquisitionRCW.IAutoBeamBlankModeSetting? iomAutoBeamBlankModeSetting) : base(iomAutoBeamBlankModeSetting) => Mode = mode;

        protected override void ReleaseMode()
        {
            // Makes repeated calls no-ops, so the COM instance is disposed and released once.
            if (Released)
                return;
            IOMAutoBeamBlankModeSetting!.Dispose();
            IOMAutoBeamBlankModeSetting.ReleaseCOMInstance();
            // Set only after both calls, so if Dispose throws, Released stays false and a later
            // call tries again.
            Released = true;
        }
    }
}
