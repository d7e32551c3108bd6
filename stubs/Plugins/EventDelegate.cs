// Stand-in for EventDelegate (NGUI, a Unity UI plug-in, not available here): names a method on a MonoBehaviour; Execute calls it.
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate {
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate ()
	{
	}

	public EventDelegate (MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	// Calls the named parameterless method on the target; false when there is nothing to call.
	public bool Execute ()
	{
		if (target == null || string.IsNullOrEmpty (methodName))
			return false;
		for (System.Type t = target.GetType (); t != null; t = t.BaseType) {
			MethodInfo m = t.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
			if (m != null) {
				m.Invoke (target, null);
				return true;
			}
		}
		Debug.Log ("EventDelegate: no method " + methodName + " on " + target.GetType ().Name);
		return false;
	}
}
