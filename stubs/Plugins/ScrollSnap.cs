// Stand-in for UnityEngine.UI.Extensions.ScrollSnap (Unity UI Extensions plug-in, not available here): pages through the children of its ScrollRect's content, sliding the content over game time.
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions {
	public class ScrollSnap : MonoBehaviour {
		ScrollRect scroll;
		Transform content;
		int page;
		Vector3 target;
		// Where each content sat at page 0, so switching contents and back pages from the right place.
		Dictionary<Transform, Vector3> origins = new Dictionary<Transform, Vector3> ();

		void Start ()
		{
			if (content == null)
				ResetCroll ();
		}

		// Takes the ScrollRect's current content and goes back to its first page.
		public void ResetCroll ()
		{
			scroll = GetComponent<ScrollRect> ();
			content = scroll != null ? scroll.content : null;
			page = 0;
			if (content == null)
				return;
			if (!origins.ContainsKey (content))
				origins [content] = content.localPosition;
			target = origins [content];
			content.localPosition = target;
		}

		public int CurrentPage ()
		{
			return page;
		}

		public void NextScreen ()
		{
			Check ();
			if (content != null && page < content.childCount - 1)
				GoTo (page + 1);
		}

		public void PreviousScreen ()
		{
			Check ();
			if (content != null && page > 0)
				GoTo (page - 1);
		}

		void Check ()
		{
			// Also picks up a content swapped in without a ResetCroll.
			ScrollRect s = scroll != null ? scroll : GetComponent<ScrollRect> ();
			if (content == null || (s != null && (Transform)s.content != content))
				ResetCroll ();
		}

		void GoTo (int p)
		{
			page = p;
			// The content slides so that page p sits where page 0 sat.
			Vector3 offset = content.GetChild (p).localPosition - content.GetChild (0).localPosition;
			target = origins [content] - offset;
		}

		void Update ()
		{
			if (content == null)
				return;
			Vector3 pos = content.localPosition;
			Vector3 d = target - pos;
			if (d.x * d.x + d.y * d.y + d.z * d.z < 0.0001f) {
				content.localPosition = target;
				return;
			}
			float k = Mathf.Min (1f, Time.deltaTime * 10f);
			content.localPosition = pos + d * k;
		}
	}
}
