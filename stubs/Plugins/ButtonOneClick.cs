// Stand-in for ExorPlugin.ButtonOneClick (a Unity button plug-in, not available here): a tap on the object calls prepare() then run().
using UnityEngine;

namespace ExorPlugin {
	public abstract class ButtonOneClick : MonoBehaviour {
		public abstract void prepare ();

		public abstract void run ();

		protected virtual void OnMouseDown ()
		{
			prepare ();
			run ();
		}
	}
}
