// Nano.Utils.Common.Databases: sorts rows into the order of their Guid keys as SQL compares Guids,
// so bulk inserts arrive in key order.
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Threading.Tasks;

namespace Nano.Utils.Common.Databases
{
    public static class SqlGuidSortExtensions
    {
        public static Task<List<T>> SortBySqlGuid<T>(this IEnumerable<T> source, Func<T, Guid> key)
        {
            return Task.Run(() => source.OrderBy(item => new SqlGuid(key(item))).ToList());
        }

        /// <summary>
        /// Once the previous task ends, takes the embedded rows from its result and sorts them.
        /// </summary>
        public static Task<List<TOut>> SortEmbeddedEntityFromPreviousTask<TIn, TOut>(this Task<List<TIn>> previous,
            Func<List<TIn>, List<TOut>> selectEmbedded, Func<TOut, Guid> key)
        {
            return previous.ContinueWith(t => selectEmbedded(t.Result).OrderBy(item => new SqlGuid(key(item))).ToList(),
                TaskContinuationOptions.OnlyOnRanToCompletion);
        }
    }
}
