// Stands in for an enumerated parameter of the xT server's patterning objects (a pattern's beam, fill style or scan
// direction, a pattern list's mill mode): it holds its value.
using System;
using Rendario.XT.Common.gen;

namespace Rendario.XT.ObjectModel
{
    public abstract class EnumParameterObject<TEnum>
    {
        protected EnumParameterObject(TEnum value)
        {
            Value = value;
        }

        public TEnum Value { get; set; }

        public enAccessType GetAccess() => throw new NotSupportedException();

        public string GetName() => throw new NotSupportedException();
    }
}
