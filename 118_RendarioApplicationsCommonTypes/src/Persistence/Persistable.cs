using System;
using System.Xml.Serialization;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// The base of an object that is kept in a file and read back through a SerializedReference.
    /// </summary>
    public abstract class Persistable
    {
        protected Persistable()
        {
        }

        protected Persistable(IPersistor persistor)
        {
            Persistor = persistor;
        }

        /// <summary>
        /// Where the object is written to; set by the reference that created or read it.
        /// </summary>
        [XmlIgnore]
        public IPersistor Persistor { get; set; }

        /// <summary>
        /// Applies the change to the object and writes it to its file.
        /// </summary>
        public void Transaction<T>(Action<T> change) where T : Persistable
        {
            change((T)this);
            Persistor?.Persist(this);
        }
    }
}
