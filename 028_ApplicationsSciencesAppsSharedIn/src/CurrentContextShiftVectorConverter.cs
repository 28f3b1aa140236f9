/*
 * Converts shift vectors between coordinate systems using the basic calibration, an imaging
 * context and a reference matrix derived from both. Before each conversion the cached context,
 * calibration and matrix are refreshed from the live microscope state unless they are frozen.
 * Freezing captures a context once, either from given optics and acquisition or from the current
 * state, and keeps it until Unfreeze. The SizeD, Vector and Vector2 overloads narrow their input
 * to SizeF, go through the same conversion and widen the result back.
 */
namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System;
    using System.Drawing;
    using System.Numerics;
    using System.Windows;
    using Rendario.Applications.Common.CalibrationsAccess;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Services;
    using Rendario.Drawing;
    using Rendario.SharedObjects;
    using Vector = System.Windows.Vector;

    /// <inheritdoc />
    public class CurrentContextShiftVectorConverter : ICurrentContextShiftVectorConverter
    {
        private readonly ICalibrationService _calibrationService;
        private readonly IMicroscopeService _microscopeService;

        /// <summary>
        /// While true, both UpdateMicroscopeProperties overloads return early, so the three cached
        /// fields below keep their last captured values.
        /// </summary>
        private bool _microscopePropertiesFrozen;
        /// <summary>
        /// These three are set together by UpdateMicroscopeProperties(context) and read by
        /// ConvertVector; the first unfrozen conversion or a freeze fills them.
        /// </summary>
        private MicroscopeImagingContext _context;
        private PhysicalTransformation _refMatrix;
        private IBasicCalibration _calibration;

        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentContextShiftVectorConverter"/> class.
        /// </summary>
        public CurrentContextShiftVectorConverter( ICalibrationService calibrationService, IMicroscopeService microscopeService)
        {
            this._calibrationService = calibrationService ?? throw new ArgumentNullException(nameof(calibrationService));
            this._microscopeService = microscopeService ?? throw new ArgumentNullException(nameof(microscopeService));
        }

        /// <inheritdoc />
        public void FreezeMicroscopeProperties(Optics optics, Acquisition acquisition)
        {
            // The context comes from the supplied optics and acquisition, not the live state. The
            // flag is set only after the update because the update is skipped while frozen; if
            // already frozen, the earlier capture is kept.
            var ctx = MicroscopeImagingContext.GetContext(optics, acquisition);
            this.UpdateMicroscopeProperties(ctx);
            this._microscopePropertiesFrozen = true;
        }

        /// <inheritdoc />
        public void FreezeMicroscopeProperties()
        {
            this.UpdateMicroscopeProperties();
            this._microscopePropertiesFrozen = true;
        }

        /// <inheritdoc />
        public void UnfreezeMicroscopeProperties()
        {
            // Clearing the flag refreshes nothing by itself; the next ConvertVector reads the live
            // state.
            this._microscopePropertiesFrozen = false;
        }

        /// <inheritdoc />
        public SizeF ConvertVector(SizeF inVec, CoordinateSystem from, CoordinateSystem to)
        {
            this.UpdateMicroscopeProperties();
            return this._calibration.ConvertVector(this._context, this._refMatrix, null, from, to, inVec);
        }

        /// <inheritdoc />
        public SizeD ConvertVector(SizeD inVec, CoordinateSystem from, CoordinateSystem to)
        {
            // Double components are cast to float, so precision is cut to single; for example
            // 0.1234567891 becomes about 0.12345679.
            SizeF vec = new SizeF( (float)inVec.Width, (float)inVec.Height );
            SizeF calibVec = this.ConvertVector( vec, from, to );
            return new SizeD( calibVec.Width, calibVec.Height );
        }

        /// <inheritdoc />
        public Vector ConvertVector(Vector inVec, CoordinateSystem from, CoordinateSystem to)
        {
            SizeF vec = new SizeF( (float)inVec.X, (float)inVec.Y );
            SizeF calibVec = this.ConvertVector( vec, from, to );
            return new Vector( calibVec.Width, calibVec.Height );
        }

        /// <inheritdoc />
        public Vector2 ConvertVector(Vector2 inVec, CoordinateSystem from, CoordinateSystem to)
        {
            SizeF vec = new SizeF( inVec.X, inVec.Y );
            SizeF calibVec = this.ConvertVector( vec, from, to );
            return new Vector2( calibVec.Width, calibVec.Height );
        }

        private void UpdateMicroscopeProperties()
        {
            if (this._microscopePropertiesFrozen)
            {
                return;
            }

            // The camera name is filled in separately by CurrentCameraHelper and is empty when no
            // camera applies, such as outside imaging or STEM imaging mode.
            MicroscopeImagingContext ctx = MicroscopeImagingContext.GetCurrentContext(true);
            
            ctx.CameraName = CurrentCameraHelper.GetCurrentCameraName(OmpFactory.Instrument, this._microscopeService);
                    
            this.UpdateMicroscopeProperties(ctx);
        }

        private void UpdateMicroscopeProperties(MicroscopeImagingContext imagingContext)
        {
            if (this._microscopePropertiesFrozen)
            {
                return;
            }

            // The calibration is read from the service again each time, and the reference matrix
            // is recomputed for the new context.
            this._calibration = this._calibrationService.BasicCalibration;
            this._context = imagingContext;
            this._refMatrix = this._calibration.GetReferenceMatrix( this._context );
        }
    }
}
