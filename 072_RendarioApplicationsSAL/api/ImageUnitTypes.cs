// The access layer's names for image units and axes: the instrument interop's enumerations, which the
// beam scanning hands on unchanged to the instrument's unit conversion.
global using ImageUnit = Rendario.XT.Instrument.gen.enImageUnit;
global using ImageAxis = Rendario.XT.Instrument.gen.enImageAxis;
