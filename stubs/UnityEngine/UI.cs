// Stand-in for UnityEngine (the Unity engine, not available here): UnityEngine.UI's Image, ScrollRect and GraphicRaycaster as plain data.
namespace UnityEngine.UI {
	public class Image : Behaviour {
		float fill = 1;
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		/// <summary>0..1, clamped as in Unity.</summary>
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
	}

	public class ScrollRect : Behaviour {
		public RectTransform content { get; set; }
	}

	public class GraphicRaycaster : Behaviour {
		public enum BlockingObjects { None, TwoD, ThreeD, All }
		public BlockingObjects blockingObjects { get; set; }
	}
}
