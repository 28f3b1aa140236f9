// Nano.Utils.Common: enum helper that the mineral libraries call; no part holds it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nano.Utils.Common
{
    public static class EnumExtensions
    {
        public static IEnumerable<T> GetValues<T>() where T : struct
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }
    }
}
