/*
 * Save writes this object-model subtree entry to the persistent store, and Load reads it back,
 * both through the IPersistData interface of the underlying object. Each call turns a COMException
 * into a SALException whose message names the entry and includes the COM message, keeping the
 * original as the inner exception.
 */
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.SharedDataTypes;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Instrument
{
    internal class PersistItem :
        ObjectModelObject,
        IPersistItem
    {
        public PersistItem(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
        public PersistItem(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }
        /// <summary>
        /// Store OM subtree entry to persistent store
        /// </summary>
        public void Save()
        {
            // Only COMException is translated here. Any other exception from the object-model call
            // propagates unchanged.
            try
            {
                this.GetOMObject<IPersistData>().Save();
            }
            catch (COMException e)
            {
                throw new SALException(string.Format("Cannot save OM item: {0} due to the following exception: {1}", this.ObjectName, e.Message), e);
            }
        }
        /// <summary>
        /// Load  OM subtree entry from persistent store
        /// </summary>
        public void Load()
        {
            try
            {
                this.GetOMObject<IPersistData>().Load();
            }
            catch (COMException e)
            {
                throw new SALException(string.Format("Cannot save OM item: {0} due to the following exception: {1}", this.ObjectName, e.Message), e);
            }
        }
    }
}
