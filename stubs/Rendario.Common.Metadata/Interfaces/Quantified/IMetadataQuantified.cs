// Stand-in for IMetadataQuantified of the outside Rendario.Common.Metadata library: image metadata in sections, with values as quantities.
namespace Rendario.Common.Metadata.Interfaces.Quantified
{
    public interface IMetadataQuantified : IMetadata
    {
        CoreQuantified Core { get; set; }

        InstrumentQuantified Instrument { get; set; }

        AcquisitionQuantified Acquisition { get; set; }

        OpticsQuantified Optics { get; set; }

        StageSettingsQuantified StageSettings { get; set; }

        ScanSettingsQuantified ScanSettings { get; set; }

        VacuumPropertiesQuantified VacuumProperties { get; set; }

        BinaryResultQuantified BinaryResult { get; set; }
    }
}
