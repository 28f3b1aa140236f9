/*
 * Lists scanning detector kinds; alias spellings share the same values.
 */
namespace Rendario.SharedObjects
{
    public enum ScanningDetectorType
    {
        /// <summary>
        /// Unknown is minus one, so SecondaryElectrons takes zero, the default value.
        /// </summary>
        Unknown = -1, 
        SecondaryElectrons,
        HAADF,
        BackScatter,
        BrightField,
        DarkField,
        Annular,
        Integrating,

        // Spellings that the grid atlas service's settings conversions use.
        Secondaryelectrons = SecondaryElectrons,
        Haadf = HAADF,
        Backscatter = BackScatter,
        Brightfield = BrightField,
        Darkfield = DarkField,
    }
}
