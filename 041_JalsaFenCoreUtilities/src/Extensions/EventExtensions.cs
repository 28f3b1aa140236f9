/*
 * Ties subscriptions to disposable lifetimes: each Associate subscribes at once and either returns
 * or registers an object whose disposal unsubscribes the same handler. The overloads cover any
 * publisher with custom add and remove callbacks, and every handler shape of Event and Event<T>.
 * The Raise helpers post an event's raise onto a dispatcher at normal priority instead of raising
 * it on the calling thread.
 */
using System;
using JalsaFen.Core.Utilities.Dispatchers;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Extensions
{
    public static class EventExtensions
    {
        public static void Associate<T>(this T publisher, IDisposeStack disposeStack, Action<T> addSubscription, Action<T> removeSubscription)
            => disposeStack.Push(publisher.Associate(addSubscription, removeSubscription));

        public static IDisposable Associate<T>(this T publisher, Action<T> addSubscription, Action<T> removeSubscription)
            => new DisposableAction(() => addSubscription(publisher), () => removeSubscription(publisher));

        public static void Associate(this IEvent eventObject, IDisposeStack disposeStack, Action handler)
            => new DisposableFunction<Action>(disposeStack, () =>
            {
                eventObject.Add(handler);
                return handler;
            }, eventObject.Remove);
        public static IDisposable Associate(this IEvent eventObject, Action handler)
            => new DisposableFunction<Action>(() =>
            {
                eventObject.Add(handler);
                return handler;
            }, eventObject.Remove);

        public static void Associate(this IEvent eventObject, IDisposeStack disposeStack, EventHandler handler)
            => new DisposableFunction<EventHandler>(disposeStack, () =>
            {
                eventObject.Add(handler);
                return handler;
            }, eventObject.Remove);
        public static IDisposable Associate(this IEvent eventObject, EventHandler handler)
            => new DisposableFunction<EventHandler>(() =>
            {
                eventObject.Add(handler);
                return handler;
            }, eventObject.Remove);

        public static void Associate<T>(this IEvent<T> eventObject, IDisposeStack disposeStack, Action<T> handler)
            => new DisposableFunction<Action<T>>(disposeStack, () =>
            {
                eventObject.Add(handler);
                return handler;
            }, eventObject.Remove);

        public static IDisposable Associate<T>(this IEvent<T> eventObject, Action<T> handler)
            => new DisposableFunction<Action<T>>(() =>
            {
                eventObject.Add(handler);
                return handler;
            }, eventObject.Remove);

        public static void Associate<T>(this IEvent<T> eventObject, IDisposeStack disposeStack, EventHandler<T> handler)
            => new DisposableFunction<EventHandler<T>>(disposeStack, () =>
            {
                eventObject.Add(handler);
                return handler;
            }, eventObject.Remove);


        public static IDisposable Associate<T>(this IEvent<T> eventObject, EventHandler<T> handler)
            => new DisposableFunction<EventHandler<T>>(() =>
            {
                eventObject.Add(handler);
                return handler;
            }, eventObject.Remove);

        public static void Associate<T>(this IEvent<T> eventObject, IDisposeStack disposeStack, EventHandler<Rendario.EventArgs<T>> handler)
            => new DisposableFunction<EventHandler<Rendario.EventArgs<T>>>(disposeStack, () =>
            {
                eventObject.Add(handler);
                return handler;
            }, eventObject.Remove);


        public static IDisposable Associate<T>(this IEvent<T> eventObject, EventHandler<Rendario.EventArgs<T>> handler)
            => new DisposableFunction<EventHandler<Rendario.EventArgs<T>>>(() =>
            {
                eventObject.Add(handler);
                return handler;
            }, eventObject.Remove);


        public static void Raise
            (this IDispatcher dispatcher, IRaiseEvent raiseEvent)
            => dispatcher.Post(raiseEvent.Raise, DispatcherPriority.Normal);

        public static void RaiseWithSender
            (this IDispatcher dispatcher, IRaiseEvent raiseEvent, object sender)
            => dispatcher.Post(() => raiseEvent.Raise(sender), DispatcherPriority.Normal);

        public static void Raise<T>
            (this IDispatcher dispatcher, IRaiseEvent<T> raiseEvent, T value)
            => dispatcher.Post(() => raiseEvent.Raise(value), DispatcherPriority.Normal);

        public static void RaiseWithSender<T>
            (this IDispatcher dispatcher, IRaiseEvent<T> raiseEvent, object sender, T value)
            => dispatcher.Post(() => raiseEvent.Raise(sender, value), DispatcherPriority.Normal);
    }
}
