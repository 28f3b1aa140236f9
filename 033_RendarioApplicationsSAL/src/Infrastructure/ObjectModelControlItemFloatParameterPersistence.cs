using System.Security;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Part of the SAL(Scanning Abstraction Layer) to microscopes, Object Model Implementation.
    /// </summary>
    internal class ObjectModelControlItemFloatParameterPersistence : ObjectModelControlItemFloat
    {
        /// <summary>
        /// All persistence calls are forwarded to this object, which targets the fixed persistency
        /// object below rather than the parameter named in the constructor.
        /// </summary>
        private ObjectModelMicroscopePersistence objectModelMicroscopePersistence;

        /// <summary>
        /// The object-model path used for load, save and reset, whatever objectName the base class
        /// was given.
        /// </summary>
        private string nameOfObject = "Instrument.Alignments.MicroscopePersistency";

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectModelControlItemFloatParameterPersistence"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the object.</param>
        /// <param name="path">The path.</param>
        public ObjectModelControlItemFloatParameterPersistence(ISessionInformation sessionInfo,string objectName,string path) : base(sessionInfo,objectName)
        {
            // The path selects which stored table the persistency calls act on; it is passed
            // unchanged with every Load, Save and Clear.
            this.objectModelMicroscopePersistence = new ObjectModelMicroscopePersistence(sessionInfo, nameOfObject, path);
        }

        /// <summary>
        /// Gets the persistence.
        /// </summary>
        /// <value>
        /// The persistence.
        /// </value>
        public IInstrumentParameterPersistence Persistence 
        {
            get 
            {
                return this.objectModelMicroscopePersistence; 
            }
}
    
        /// <summary>
        /// Are the following properties available on the version of the xT the code is running against?
        /// </summary>
        /// <returns>true if the protocols are available.</returns>
        public bool IsAvailableOnXtVersion()
        {
            // Check this before Clear, Load or Save, which throw NotSupportedException when the
            // methods were not found.
            return this.objectModelMicroscopePersistence.IsAvailableOnXtVersion();
        }

        /// <summary>
        /// Telling the instrument to wipe out the memory table for this object.
        /// </summary>
        public void Clear()
        {
            this.objectModelMicroscopePersistence.Clear();
        }

        /// <summary>
        /// Telling the instrument to load its memory table for this object.
        /// </summary>
        public void Load()
        {
            this.objectModelMicroscopePersistence.Load();
        }

        /// <summary>
        /// Telling the instrument to save its memory table for this object.
        /// </summary>
        public void Save()
        {
            this.objectModelMicroscopePersistence.Save();
        }
    }
}
