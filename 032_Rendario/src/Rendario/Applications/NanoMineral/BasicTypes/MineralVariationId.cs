/*
 * Identifies a mineral variation by a GUID, with an optional description used only in text output.
 * CreateAnonymous makes a standard id with a fresh GUID. Unclassified and Unmeasured are two such
 * ids created once per process, so their GUIDs differ from run to run.
 */
using System;
using System.ComponentModel;


namespace Rendario.Applications.NanoMineral.BasicTypes
{
    [TypeConverter(typeof(MineralVariationIdTypeConverter))]
    public abstract class MineralVariationId
    {
        public static MineralVariationId CreateAnonymous()
        {
            return CreateAnonymous(null);
        }

        public static MineralVariationId CreateAnonymous(string debugDescription)
        {
            return new MineralVariationIdStandard(debugDescription);
        }

        public static MineralVariationId Unclassified => UnclassifiedInstance;

        public static MineralVariationId Unmeasured => UnmeasuredInstance;

        private static readonly MineralVariationId UnclassifiedInstance = CreateAnonymous();

        private static readonly MineralVariationId UnmeasuredInstance = CreateAnonymous();

        /// <summary>
        /// No equality members are declared, so two ids compare by reference.
        /// </summary>
        private readonly Guid _guid;

        [NonSerialized]
        private readonly string _debugDescription;

        protected MineralVariationId() : this(null)
        {
        }

        protected MineralVariationId(string debugDescription)
        {
            _guid = Guid.NewGuid();
            _debugDescription = debugDescription;
        }

        /// <summary>
        /// Keeps the given GUID, for rebuilding an id that is already known.
        /// </summary>
        protected MineralVariationId(string debugDescription, Guid guid)
        {
            _debugDescription = debugDescription;
            _guid = guid;
        }

        public Guid AsGuid => _guid;

        /// <summary>
        /// The description "Quartz" gives "Quartz-MineralVariationIdStandard-&lt;guid&gt;"; a null
        /// description makes the string start with "-".
        /// </summary>
        public string AsUniqueString => $"{_debugDescription}-{GetType().Name}-{_guid}";

        public override string ToString()
        {
            return AsUniqueString;
        }

        public string AsReadableString()
        {
            return _debugDescription;
        }

    }
}
