namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models
{
    /// <summary>
    /// Attrubute on an enum value that stores a string with a value to be matched in the parsing of an ImageType between DMP and an SCF arcfile name. For example:
    /// `public enum AcquisitionImageType { [AcquisitionImageType("ADF")] ...}` indicates that reconstructed image (DMP Acq ImageType) is saved as *_ADF.mrc
    /// </summary>
    /// <remarks>
    /// Because DMP uses different strings (image types) from SCF image types (arcfile extension halves of arcfile names). See LEAP-3399 for more information.
    /// </remarks>
    [System.AttributeUsage(validOn: System.AttributeTargets.Field)]
    public class AcquisitionImageTypeAttribute : System.Attribute
    {
        /// <summary>
        /// Suffix text matched against the image-type half of a file name, as "ADF" in *_ADF.mrc;
        /// the attribute does not check it for null or empty.
        /// </summary>
        public string Value { get; }

        /// <summary>
        /// Only enum fields can carry this attribute, so the suffix is read per enum value.
        /// </summary>
        public AcquisitionImageTypeAttribute(string value)
        {
            Value = value;
        }
    }
}
