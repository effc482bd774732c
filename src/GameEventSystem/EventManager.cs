/*
 * Connects senders and listeners through a static hub. Events without data are keyed by
 * SimpleEvent, and events with data are keyed by the data's type; each key holds one multicast
 * delegate. Connect appends a listener, so a listener connected twice runs twice. Send does
 * nothing when no listener is connected.
 */
namespace GameEventSystem
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Static event hub. Listeners run in the order they connected; the listeners are taken when an
    /// event is sent, so a listener may disconnect itself or connect another meanwhile.
    /// </summary>
    public static class EventManager
    {
        public delegate void OnSimpleEvent();

        private static Dictionary<SimpleEvent, OnSimpleEvent> mSimpleListeners = new Dictionary<SimpleEvent, OnSimpleEvent>();
        private static Dictionary<Type, Delegate> mDataListeners = new Dictionary<Type, Delegate>();

        public static void Connect(SimpleEvent simpleEvent, OnSimpleEvent listener)
        {
            mSimpleListeners.TryGetValue(simpleEvent, out OnSimpleEvent listeners);
            // TryGetValue leaves null for an unknown event, and null + listener is just the
            // listener.
            mSimpleListeners[simpleEvent] = listeners + listener;
        }

        public static void Disconnect(SimpleEvent simpleEvent, OnSimpleEvent listener)
        {
            mSimpleListeners.TryGetValue(simpleEvent, out OnSimpleEvent listeners);
            // Removes the last occurrence of the listener. An unknown listener leaves the list
            // unchanged; removing the only one stores null, which Send skips.
            mSimpleListeners[simpleEvent] = listeners - listener;
        }

        public static void Send(SimpleEvent simpleEvent)
        {
            mSimpleListeners.TryGetValue(simpleEvent, out OnSimpleEvent listeners);
            listeners?.Invoke();
        }

        public static void Connect<T>(Action<T> listener)
        {
            mDataListeners.TryGetValue(typeof(T), out Delegate listeners);
            // Delegate.Combine with a null first argument returns the listener itself.
            mDataListeners[typeof(T)] = Delegate.Combine(listeners, listener);
        }

        public static void Send<T>(T data)
        {
            // Looked up by the static type T, so Send<Base> does not reach listeners connected for
            // a derived type, nor the reverse.
            mDataListeners.TryGetValue(typeof(T), out Delegate listeners);
            (listeners as Action<T>)?.Invoke(data);
        }
    }
}
