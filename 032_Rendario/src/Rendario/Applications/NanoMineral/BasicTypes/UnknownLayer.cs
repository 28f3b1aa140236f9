/*
 * The placeholder the project resolver uses for any layer whose XML type it can't place. It keeps
 * the shared layer members and stores the rest in ExtensionData, and instances are tracked by
 * reference during serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    [DataContract(IsReference = true)]
    public class UnknownLayer : ILayer, IExtensibleDataObject
    {
        #region properties
        [DataMember(Order = 1)]
        public Guid Guid { get; set; }

        [DataMember(Name = "displayName", Order = 2)]
        public string DisplayName { get; set; }

        [DataMember(Name = "visible", Order = 3)]
        public bool Visible { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
        #endregion
    }
}
