/*
 * Asks a platform object to save or load its persisted data. COM failures are wrapped in
 * SALException carrying the item name and COM message, with the original kept as inner exception.
 * InstrumentFunctionGroup hands out this wrapper only when it is available, and otherwise returns
 * null.
 */
using Rendario.Applications.SAL.Infrastructure;
using XTC = Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Instrument
{
    class PersistItem : ObjectModelObject, IPersistItem
    {
        public PersistItem(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }

        public PersistItem(object objectModelObject, string objectName) : base(objectModelObject, objectName) { }

        #region IPersistItem Members
        public void Save()
        {
            try
            { GetOMObject<XTC.IPersistData>().Save(); }
            catch (System.Runtime.InteropServices.COMException e)
            { throw new SALException($"Cannot save OM item: {ObjectName} due to the following exception: {e.Message}", e); }
        }

        public void Load()
        {
            try
            { GetOMObject<XTC.IPersistData>().Load(); }
            catch (System.Runtime.InteropServices.COMException e)
            { throw new SALException($"Cannot save OM item: {ObjectName} due to the following exception: {e.Message}", e); }
        }
        #endregion IPersistItem Members
    }
}
