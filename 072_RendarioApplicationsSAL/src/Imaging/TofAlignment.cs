using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Implements IMicroscope.Imaging.ITofAlignment
    /// </summary>
    class TofAlignment : ObjectModelObject, ITofAlignment
    {
        /// <summary>
        /// Standard "not supported" message.
        /// </summary>
        private const string NotSupportedMessage = "This is not supported on this version of xT.";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sessionInfo">An instance of the SessionInformation interface.</param>
        /// <param name="objectName">The object Name.</param>
        public TofAlignment(ISessionInformation sessionInfo, string objectName)
          : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Beam.
        /// </summary>
        public string Beam { get { throw new NotSupportedException(NotSupportedMessage); } set { throw new NotSupportedException(NotSupportedMessage); } }

        /// <summary>
        /// Pattern.
        /// </summary>
        public bool Pattern { get { throw new NotSupportedException(NotSupportedMessage); } set { throw new NotSupportedException(NotSupportedMessage); } }

        /// <summary>
        /// Optics Index.
        /// </summary>
        public int OpticsIndex { get { throw new NotSupportedException(NotSupportedMessage); } set { throw new NotSupportedException(NotSupportedMessage); } }

        /// <summary>
        /// Index Type.
        /// </summary>
        public TofAlignmentIndexType IndexType { get { throw new NotSupportedException(NotSupportedMessage); } set { throw new NotSupportedException(NotSupportedMessage); } }

        /// <summary>
        /// Blank Delay.
        /// </summary>
        public double BlankDelay { get { throw new NotSupportedException(NotSupportedMessage); } set { throw new NotSupportedException(NotSupportedMessage); } }

        /// <summary>
        /// Scan Delay.
        /// </summary>
        public double ScanDelay { get { throw new NotSupportedException(NotSupportedMessage); } set { throw new NotSupportedException(NotSupportedMessage); } }

        /// <summary>
        /// Uplo Delay.
        /// </summary>
        public double UploDelay { get { throw new NotSupportedException(NotSupportedMessage); } set { throw new NotSupportedException(NotSupportedMessage); } }

        /// <summary>
        /// Acq Delay.
        /// </summary>
        public double AcqDelay { get { throw new NotSupportedException(NotSupportedMessage); } set { throw new NotSupportedException(NotSupportedMessage); } }

        /// <summary>
        /// Is the tofAlignment available.
        /// </summary>
        public override bool IsAvailable => false;
    }
}
