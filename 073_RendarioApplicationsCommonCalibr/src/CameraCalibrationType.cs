namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Types of camera calibration
    /// </summary>
    public enum CameraCalibrationType
    {
        /// <summary>
        /// DETERMINE the determine magnification
        /// </summary>
        Magnification,   

        /// <summary>
        /// DETERMINE the determine electron flux
        /// </summary>
        CountsToElectrons,    

        /// <summary>
        /// Includes the Holography IsAvailable flag. Holography is 
        /// an optical mode but it is essentially another lens series which 
        /// requires VH or HiMag. The pain in the butt part is that in general people
        /// write (context.OpticalMode == OpticalMode.LowMag) forgetting that holography
        /// is now passing that test.  The compromise is to have this one that returns
        /// true if context is either in LowMag or Holography.
        /// </summary>
        OpticalMode,

       /// <summary>
       /// Same as above except doesn't check holography, which allows you to check
       /// for lowmag with the standard flag.
       /// </summary>
        OpticalModeExcludeHolography, 

        /// <summary>
        /// Camera length calibration
        /// </summary>
        CameraLength
    }
}
