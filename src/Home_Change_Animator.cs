using UnityEngine;

/// <summary>
/// Has no behavior.
/// </summary>
public class Home_Change_Animator : MonoBehaviour {

	// Use this for initialization
	void Start () {	}
	
	// Update is called once per frame
	void Update () {	}
}
