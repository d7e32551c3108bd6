using UnityEngine;

/// <summary>
/// A shard of the broken headlight (tag lv1_manh_den_pha), dragged onto the Lv1_VaChamManhVoDenPha
/// with the same stt. Done is called once it sits in place.
/// </summary>
public class Lv1_KeoDenPhaVo : CanHold
{
	public int stt;

	public void Done () {
		// A shard in place can no longer be picked up.
		gameObject.GetComponent<Collider2D> ().enabled = false;
	}
}
