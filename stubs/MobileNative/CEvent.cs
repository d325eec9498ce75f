// Plain stand-in for the native dialog plug-in's event types (CEvent, MNDialogResult): no native
// dialog exists here, so no such event is ever dispatched.
using System;

public enum MNDialogResult { RATED, REMIND, DECLINED }

public class EventDispatcher
{
	public void removeEventListener(string eventName, Action<CEvent> handler) { }
}

public class CEvent
{
	public EventDispatcher dispatcher;
	public object data;
}
