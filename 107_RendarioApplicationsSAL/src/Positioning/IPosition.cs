namespace Rendario.Applications.SAL.Positioning
{
    using Rendario.Applications.SAL;

    /// <summary>Definition of a position with respect to the stage of a microscope.</summary>
    /// <remarks>
    /// Defining a position avoids direct parameters in the form of three Rendario.Common.Quantities.
    /// Benefit shall be delayed evaluation of the position definition and direct availability of
    /// the coordinate system being used.
    /// </remarks>
    public interface IPosition
    {
        /// <summary>
        /// The coordinate system is supplied at evaluation time, so one definition can give a
        /// position in any system the caller asks for.
        /// </summary>
        Position GetPosition(PositioningCoordinateSystem cs);
    }
}
