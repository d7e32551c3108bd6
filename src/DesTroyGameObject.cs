/*
 * Destroys the object this component is on when DesTroyObj is called.
 */
using UnityEngine;

public class DesTroyGameObject : MonoBehaviour {

	public void DesTroyObj()
	{
		Destroy (gameObject);
	}
}
