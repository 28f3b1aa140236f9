namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Enum describing various coordinate systems.
    /// </summary>
    public enum CoordinateSystem
    {
        /// <summary>
        /// The image is oriented so the primary rotation is 0 (not mirrored).
        /// </summary>
        Reference,
        /// <summary>
        /// The beam in aligned to the center of the objective lens.
        /// </summary>
        ImageShift,
        /// <summary>
        /// The beam tilt is below the image center (x and y components are both 0).
        /// </summary>
        BeamShift,
        /// <summary>
        /// The beam tilt is at the origin (x and y components are both 0).
        /// </summary>
        AlignBeamShift,
        /// <summary>
        /// The beam tilt azimuth is based on a beam tilt angle 0 to 90 (degrees).
        /// </summary>
        BeamTiltAzimuth,
        /// <summary>
        /// The stage coordinate system.
        /// </summary>
        Stage,
        /// <summary>
        /// The pixel coordinate system is relative to the upper left corner (x goes to the right, y goes down).
        /// </summary>
        Pixel,
        /// <summary>
        /// The stage tilt.
        /// </summary>
        StageTilt,
        /// <summary>
        /// The order pixel matrix coordinates, with no offset.
        /// </summary>
        PhysicalPixel,
        /// <summary>
        /// The pixels of the image: the name that the acquisition simulation uses for <see cref="Pixel"/>.
        /// </summary>
        ImageSize = Pixel,
        /// <summary>
        /// The reference orientation of the image: the name that the acquisition simulation uses for <see cref="Reference"/>.
        /// </summary>
        ImageReference = Reference,
        /// <summary>
        /// The STEM deflectors, which shift the scanned image.
        /// </summary>
        StemDeflector = PhysicalPixel + 1,
        /// <summary>
        /// The frame of the acquired images, in which the reference correction of a preset's basic moves is kept.
        /// </summary>
        ImagingCoordinateSystem = StemDeflector + 1,
        /// <summary>
        /// The frame of the displayed images, in which the reference correction between stage and image-beam shift moves is kept.
        /// </summary>
        DisplayCoordinateSystem = StemDeflector + 2,
        // Names the reference correction tasks use for the systems they move in: the stage, the image-beam shift.
        StageRaw = Stage,
        ImageScanRotatedFlipped = ImageShift,
        // Names the atlas tasks use for the same systems: pixels of the acquired (moving) image, the stage, the objective image shift.
        Image = Pixel,
        MovingImage = Pixel,
        AcquisitionImage = Pixel,
        CoordinatePixel = Pixel,
        CoordinateCommonStage = Stage,
        LinearizedStage = Stage,
        ObjectiveImageShift = ImageShift,
        // Names the tomography acquisition simulation uses: the image's pixels, its reference orientation in metres, the image-beam shift.
        ScanningImageInMeters = Pixel,
        RadialCartesianInMeters = Reference,
        BeamXXmradYYmrad = ImageShift,
        // The name the helical image shift uses for the stage's X-Y plane.
        XY = Stage
    }
}
