namespace Rendario.SharedObjects
{
    /// <summary>
    /// Autolevels strategy.
    /// </summary>
    public enum AutoLevelsStrategy
    {
        /// <summary>
        /// Sets the white point.
        /// </summary>
        AutoWhiteLevel, 
        
        /// <summary>
        /// Sets white and black points.
        /// </summary>
        AutoBlackWhiteLevel,
        
        /// <summary>
        /// Sets the white and black points to +-2 st. dev about the mean.
        /// </summary>
        AutoLevelsSigma2,
        
        /// <summary>
        /// Sets the white and black points to +-3 st. dev about the mean.
        /// </summary>
        AutoLevelsSigma3
    }
}
