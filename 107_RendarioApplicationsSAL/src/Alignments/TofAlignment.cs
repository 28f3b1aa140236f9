/*
 * Holds time-of-flight alignment settings as plain auto-properties on an object model object.
 * Values set here stay in this instance and are not forwarded to any object model parameter in
 * this class.
 */
namespace Rendario.Applications.SAL.Alignments
{
    using Rendario.Applications.SAL;
    using Rendario.Applications.SAL.Imaging;
    using Rendario.Applications.SAL.Infrastructure;

    internal class TofAlignment : ObjectModelObject, ITofAlignment, IIsAvailable
    {
        public TofAlignment(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public string Beam { get; set; }

        public bool Pattern { get; set; }

        public int OpticsIndex { get; set; }

        public TofAlignmentIndexType IndexType { get; set; }

        /// <summary>
        /// The four delay values are stored exactly as assigned, with no unit conversion or range
        /// check.
        /// </summary>
        public double BlankDelay { get; set; }

        public double ScanDelay { get; set; }

        public double UploDelay { get; set; }

        public double AcqDelay { get; set; }
    }
}
