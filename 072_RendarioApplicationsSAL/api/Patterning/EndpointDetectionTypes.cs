// The access layer's names for a pattern's endpoint detection signal and endpoint types: the instrument
// interop's enumerations, which a pattern holds and hands on unchanged.
global using EndpointDetectionSignalType = Rendario.XT.Instrument.gen.enEndpointDetectionSignalType;
global using EndpointDetectionEndpointType = Rendario.XT.Instrument.gen.enEndpointDetectionEndpointType;
