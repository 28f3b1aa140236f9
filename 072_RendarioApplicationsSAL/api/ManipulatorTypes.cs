// The access layer's names for the manipulator's coordinate systems and stored (alignment) positions:
// the instrument interop's enumerations, which the manipulator hands on unchanged.
global using ManipulatorCoordinateSystem = Rendario.XT.Instrument.gen.enManipulatorCoordinateSystem;
global using ManipulatorStoredPositions = Rendario.XT.Instrument.gen.enManipulatorAlignPosition;
global using ManipulatorAlignPosition = Rendario.XT.Instrument.gen.enManipulatorAlignPosition;
