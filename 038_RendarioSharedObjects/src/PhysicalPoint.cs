/*
 * Holds two coordinates that each carry their own unit; nothing makes the two units match, and the
 * private setters leave only the constructor and data-contract reading to fill them.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// A point whose coordinates carry their units.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct PhysicalPoint
    {
        public PhysicalPoint(PhysicalValue x, PhysicalValue y)
        {
            X = x;
            Y = y;
        }

        [DataMember]
        public PhysicalValue X { get; private set; }

        [DataMember]
        public PhysicalValue Y { get; private set; }
    }
}
