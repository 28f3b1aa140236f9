/*
 * Binds subscribe and unsubscribe callbacks to one publisher and hands both to a DisposableAction,
 * so a subscription can be managed as an IDisposable.
 */
using System;
using Core.Shared.Utilities.Dispose;

namespace Core.Shared.Utilities.Extensions
{
    public static class EventExtensions
    {
        public static IDisposable Associate<T>(this T publisher, Action<T> addSubscription, Action<T> removeSubscription)
        {
            return new DisposableAction(() => addSubscription(publisher), () => removeSubscription(publisher));
        }
    }
}
