using UnityEngine;
using System.Collections;

/// <summary>
/// On the persistent "LoadAdsApp" object: says whether the device has a network and whether the
/// last request to the policy server got an answer, asking again every few seconds.
/// </summary>
public class TestConnect : MonoBehaviour {

	public bool Connected;

	void Start () {
		InvokeRepeating ("CheckConnect", 0f, 5f);
	}

	void CheckConnect(){
		StartCoroutine (_CheckConnect ());
	}

	IEnumerator _CheckConnect(){
		WWW www = new WWW (GetComponent<LoadRemotePolicy> ().LinkServer);
		yield return www;
		Connected = www.error == null;
	}

	public bool InternetConnect(){
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
