using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Class implementing handling operations for the object model contrast brightness lookup table.
    /// </summary>
    class OMObjectGainOffsetTable : ObjectModelObject, IIsAvailable
    {
        #region Constructor

        /// <summary>
        /// Initializes an instance of the class OMObjectGainOffsetTable.
        /// </summary>
        /// <param name="sessionInfo">Session information needed for the object model connection.</param>
        /// <param name="gainOffsetTableObjectName">This object name is used in the table look-up for detector contrast brightness.</param>
        public OMObjectGainOffsetTable(ISessionInformation sessionInfo, string gainOffsetTableObjectName)
            : base(sessionInfo, gainOffsetTableObjectName)
        { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether object is available or not.
        /// </summary>
        public override bool IsAvailable { get; }

        #endregion
    }
}
