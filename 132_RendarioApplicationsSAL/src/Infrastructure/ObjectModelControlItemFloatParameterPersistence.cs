/*
 * Combines a float control item with microscope parameter persistence. The base is built from the
 * given object name, while a separate persistence object is always created for the fixed
 * MicroscopePersistency object with the caller's path. The availability check, Clear, Load and
 * Save all delegate to that persistence object.
 */
namespace Rendario.Applications.SAL.Infrastructure
{
    class ObjectModelControlItemFloatParameterPersistence : ObjectModelControlItemFloat
    {
        private ObjectModelMicroscopePersistence objectModelMicroscopePersistence;
        private string nameOfObject = "Instrument.Alignments.MicroscopePersistency";

        public ObjectModelControlItemFloatParameterPersistence(ISessionInformation sessionInfo, string objectName, string path)
            : base(sessionInfo, objectName)
        {
            this.objectModelMicroscopePersistence = new ObjectModelMicroscopePersistence(sessionInfo, this.nameOfObject, path);

        }

        public IInstrumentParameterPersistence Persistence
        {
            get
            {
                return this.objectModelMicroscopePersistence;
            }
        }

        public bool IsAvailableOnXtVersion()
        {
            return this.objectModelMicroscopePersistence.IsAvailableOnXtVersion();
        }

        /// <summary>
        /// Declared with new, so it hides the base Clear rather than overriding it; a call through
        /// a base-typed reference runs the base version instead.
        /// </summary>
        public new void Clear()
        {
            this.objectModelMicroscopePersistence.Clear();
        }

        public void Load()
        {
            this.objectModelMicroscopePersistence.Load();
        }

        public void Save()
        {
            this.objectModelMicroscopePersistence.Save();
        }
    }

}
