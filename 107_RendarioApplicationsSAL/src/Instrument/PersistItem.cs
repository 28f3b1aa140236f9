/*
 * Implements IPersistItem with Save and Load both throwing NotSupportedException, so callers must
 * expect that exception. The constructor only forwards session information and object name to
 * ObjectModelObject.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;


namespace Rendario.Applications.SAL.Instrument
{
    internal class PersistItem : ObjectModelObject, IPersistItem
    {
        public PersistItem(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }

        #region IPersistItem Members

        /// <summary>
        /// Saves the data.
        /// </summary>
        public void Save()
        {
            throw new NotSupportedException("PersistItem is not supported on this version of the SAL.");
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        public void Load()
        {
            throw new NotSupportedException("PersistItem is not supported on this version of the SAL.");
        }
        #endregion
    }
}
