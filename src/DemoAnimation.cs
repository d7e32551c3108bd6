using UnityEngine;

public class DemoAnimation : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // Linear easing keeps the spin rate steady; -1500 degrees over 5.5 seconds is about 273
        // degrees per second.
        iTween.RotateTo(gameObject, iTween.Hash("z", -1500f, "time", 5.5f, "easetype", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
