// Stand-in for the messenger library: named messages with typed listeners, called in the order added.
using System;
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(T arg1);

public static class Messenger
{
	public class ListenerException : Exception
	{
		public ListenerException(string msg) : base(msg)
		{
		}
	}

	private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	public static void AddListener(string eventType, Callback handler)
	{
		OnListenerAdding(eventType, handler);
		eventTable[eventType] = (Callback)eventTable[eventType] + handler;
	}

	public static void AddListener<T>(string eventType, Callback<T> handler)
	{
		OnListenerAdding(eventType, handler);
		eventTable[eventType] = (Callback<T>)eventTable[eventType] + handler;
	}

	public static void RemoveListener(string eventType, Callback handler)
	{
		OnListenerRemoving(eventType, handler);
		eventTable[eventType] = (Callback)eventTable[eventType] - handler;
		OnListenerRemoved(eventType);
	}

	public static void RemoveListener<T>(string eventType, Callback<T> handler)
	{
		OnListenerRemoving(eventType, handler);
		eventTable[eventType] = (Callback<T>)eventTable[eventType] - handler;
		OnListenerRemoved(eventType);
	}

	public static void Broadcast(string eventType)
	{
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d) && d != null)
		{
			Callback callback = d as Callback;
			if (callback == null)
			{
				throw new ListenerException(string.Format("Broadcasting message \"{0}\" with no argument but its listeners take {1}", eventType, d.GetType().Name));
			}
			callback();
		}
	}

	public static void Broadcast<T>(string eventType, T arg1)
	{
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d) && d != null)
		{
			Callback<T> callback = d as Callback<T>;
			if (callback == null)
			{
				throw new ListenerException(string.Format("Broadcasting message \"{0}\" with a {1} but its listeners are of type {2}", eventType, typeof(T).Name, d.GetType().Name));
			}
			callback(arg1);
		}
	}

	// Forgets every listener.
	public static void Cleanup()
	{
		eventTable.Clear();
	}

	private static void OnListenerAdding(string eventType, Delegate listenerBeingAdded)
	{
		if (!eventTable.ContainsKey(eventType))
		{
			eventTable.Add(eventType, null);
		}
		Delegate d = eventTable[eventType];
		if (d != null && d.GetType() != listenerBeingAdded.GetType())
		{
			throw new ListenerException(string.Format("Attempting to add listener with inconsistent signature for event type {0}. Current listeners have type {1} and listener being added has type {2}", eventType, d.GetType().Name, listenerBeingAdded.GetType().Name));
		}
	}

	private static void OnListenerRemoving(string eventType, Delegate listenerBeingRemoved)
	{
		if (!eventTable.ContainsKey(eventType))
		{
			throw new ListenerException(string.Format("Attempting to remove listener for type \"{0}\" but Messenger doesn't know about this event type.", eventType));
		}
		Delegate d = eventTable[eventType];
		if (d == null)
		{
			throw new ListenerException(string.Format("Attempting to remove listener with for event type \"{0}\" but current listener is null.", eventType));
		}
		if (d.GetType() != listenerBeingRemoved.GetType())
		{
			throw new ListenerException(string.Format("Attempting to remove listener with inconsistent signature for event type {0}. Current listeners have type {1} and listener being removed has type {2}", eventType, d.GetType().Name, listenerBeingRemoved.GetType().Name));
		}
	}

	private static void OnListenerRemoved(string eventType)
	{
		if (eventTable[eventType] == null)
		{
			eventTable.Remove(eventType);
		}
	}
}
