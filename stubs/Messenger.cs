// Stand-in for the messenger library: named messages with typed listeners, called in the order added.
using System;
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(T arg1);

public static class Messenger
{
	public class ListenerException : Exception
	{
		public ListenerException(string message) : base(message)
		{
		}
	}

	// Each message's listeners, as one delegate of one signature.
	private static Dictionary<string, Delegate> listeners = new Dictionary<string, Delegate>();

	public static void AddListener(string message, Callback listener)
	{
		Add(message, listener);
	}

	public static void AddListener<T>(string message, Callback<T> listener)
	{
		Add(message, listener);
	}

	public static void RemoveListener(string message, Callback listener)
	{
		Remove(message, listener);
	}

	public static void RemoveListener<T>(string message, Callback<T> listener)
	{
		Remove(message, listener);
	}

	public static void Broadcast(string message)
	{
		Callback call = Listeners(message) as Callback;
		if (call != null)
		{
			call();
		}
	}

	public static void Broadcast<T>(string message, T arg1)
	{
		Callback<T> call = Listeners(message) as Callback<T>;
		if (call != null)
		{
			call(arg1);
		}
	}

	public static void Cleanup()
	{
		listeners.Clear();
	}

	private static Delegate Listeners(string message)
	{
		Delegate d;
		listeners.TryGetValue(message, out d);
		return d;
	}

	private static void Add(string message, Delegate listener)
	{
		Delegate d = Listeners(message);
		if (d != null && d.GetType() != listener.GetType())
		{
			throw new ListenerException(message + ": its listeners take " + d.GetType().Name + ", not " + listener.GetType().Name);
		}
		listeners[message] = Delegate.Combine(d, listener);
	}

	private static void Remove(string message, Delegate listener)
	{
		Delegate d = Listeners(message);
		if (d == null || d.GetType() != listener.GetType())
		{
			throw new ListenerException(message + ": no listener of type " + listener.GetType().Name + " to remove");
		}
		d = Delegate.Remove(d, listener);
		if (d == null)
		{
			listeners.Remove(message);
		}
		else
		{
			listeners[message] = d;
		}
	}
}
