/*
 * Drives a reference acquisition through the IOM4 acquisition control. Start must run first,
 * because it stores the returned tracker object. Progress, Wait and StoreReference then cast that
 * tracker to tracker interfaces, while Stop and Abort act on the control itself.
 */
using Iom4AcquisitionRCW;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.VallaRex.Base;
using JalsaFen.VallaRex.IOM4.Extensions;
using Rendario.Applications.Common.Omp.Interface.Interface;


namespace JalsaFen.VallaRex.IOM4.CameraCapabilities
{
    public class CapReferenceAcquisitionControl : CapReferenceAcquisitionControlBase<IAcquisitionControl>
    {
        /// <summary>
        /// Stays null until Start is called, and each Start replaces it with the newly returned
        /// tracker.
        /// </summary>
        private object IOMTracker { get; set; }

        public CapReferenceAcquisitionControl(IDisposeStack disposeStack, IAcquisitionControl iomAcquisitionControl)
            : base(disposeStack, iomAcquisitionControl)
        {
        }

        protected override ServerTaskState State => IOMAcquisitionControl.State.ToOmpServerTaskState();

        protected override double Progress => IOMTracker.As<IReferenceAcquisitionTracker>().Progress;

        protected override void Start()
        {
            IOMTracker = IOMAcquisitionControl.Start();
        }

        protected override void Stop()
        {
            IOMAcquisitionControl.Stop();
        }

        protected override void Abort()
        {
            IOMAcquisitionControl.Abort();
        }

        protected override void Wait()
        {
            // Only this member checks the cast result with ThrowWhenNull; Progress and
            // StoreReference call through the cast result directly.
            IOMTracker.As<IAcquisitionControlTracker>().ThrowWhenNull("IOMIAcquisitionControlTracker").WaitForCompleted();
        }

        protected override void StoreReference()
        {
            IOMTracker.As<IReferenceAcquisitionTracker>().Store();
        }
    }
}
