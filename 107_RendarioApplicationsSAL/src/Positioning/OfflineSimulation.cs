// ReSharper disable ArrangeTypeMemberModifiers, FieldCanBeMadeReadOnly.Global, UnusedMember.Global
namespace Rendario.Applications.SAL.Positioning
{
    using Rendario.Common.Quantities;
    using Rendario.Common.Types;

    /// <summary>
    /// This class provides a simple implementation to enable basic positioning without a working microscope connection.
    /// </summary>
    public static class OfflineSimulation
    {
        /// <summary>
        /// The static constructor runs before the first access to any member, so the home positions
        /// and the starting raw position are set before ElectronBeamPositioning reads them. All
        /// four positions are built with the five-value constructor, so none of them sets BT.
        /// </summary>
        static OfflineSimulation()
        {
            ElectronBeamHome = new Position(
                                            xlength: new Length(value: 0.0),
                                            ylength: new Length(value: 0.0),
                                            zlength: new Length(value: 0.0),
                                            rangle: new Angle(value: 0.0),
                                            atangle: new Angle(value: 0.0));
            IonBeamHome = new Position(
                                       xlength: new Length(value: 0.0),
                                       ylength: new Length(value: 0.0),
                                       zlength: new Length(value: 15, SIPrefix.milli),
                                       rangle: new Angle(value: 0.0),
                                       atangle: new Angle(value: 0.0));
            InfraredBeamHome = new Position(
                                            xlength: new Length(value: 15, SIPrefix.milli),
                                            ylength: new Length(value: 15, SIPrefix.milli),
                                            zlength: new Length(value: 20, SIPrefix.milli),
                                            rangle: new Angle(value: 0.0),
                                            atangle: new Angle(value: 0.0));
            RawCoordinatePosition = new Position(
                                                 xlength: new Length(value: 0.0),
                                                 ylength: new Length(value: 0.0),
                                                 zlength: new Length(value: 0.0),
                                                 rangle: new Angle(value: 0.0),
                                                 atangle: new Angle(value: 0.0));
        }

        /// <summary>
        /// readonly stops these fields from being reassigned after the static constructor.
        /// ElectronBeamPositioning uses ElectronBeamHome to fill null axes and as the origin for
        /// Relative and Zero conversions.
        /// </summary>
        public static readonly Position ElectronBeamHome;

        public static readonly Position IonBeamHome;

        public static readonly Position InfraredBeamHome;

        /// <summary>
        /// One process-wide simulated raw position, starting at zero on all five axes.
        /// ElectronBeamPositioning.Move replaces it with a new Position on each change, and
        /// GetPosition reads it.
        /// </summary>
        public static Position RawCoordinatePosition { get; set; }
    }
}
