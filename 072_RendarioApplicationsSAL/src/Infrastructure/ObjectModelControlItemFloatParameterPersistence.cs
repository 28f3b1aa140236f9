/*
 * A float control item that also owns a microscope persistence object; Persistence, Clear, Load,
 * Save and the availability check all pass straight through to that object.
 */
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Infrastructure
{
    class ObjectModelControlItemFloatParameterPersistence : ObjectModelControlItemFloat
    {
        private ObjectModelMicroscopePersistence objectModelMicroscopePersistence;
        /// <summary>
        /// Fixed object-model name for the persistence object. It does not depend on the objectName
        /// given to the constructor, which reaches only the base class.
        /// </summary>
        private string nameOfObject = "Instrument.Alignments.MicroscopePersistency";


        public ObjectModelControlItemFloatParameterPersistence(ISessionInformation sessionInfo, string objectName, string path)
            : base(sessionInfo, objectName)
        {
            // Only path differs between instances; sessionInfo is the same one handed to the base
            // constructor.
            objectModelMicroscopePersistence = new ObjectModelMicroscopePersistence(sessionInfo, nameOfObject, path);
        }

        public IInstrumentParameterPersistence Persistence
        {
            get { return objectModelMicroscopePersistence; }
        } 

        public bool IsAvailableOnXtVersion()
        {
            return objectModelMicroscopePersistence.IsAvailableOnXtVersion();
        }

        public void Clear()
        {
            objectModelMicroscopePersistence.Clear();
        }

        public void Load()
        {
            objectModelMicroscopePersistence.Load();
        }

        public void Save()
        {
            objectModelMicroscopePersistence.Save();
        }
       
    }
}
