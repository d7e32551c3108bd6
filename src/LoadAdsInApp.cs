using UnityEngine;

/// <summary>
/// On the persistent "LoadAdsApp" object: keeps the ad show and notice fields LoadRemotePolicy
/// hands it.
/// </summary>
public class LoadAdsInApp : MonoBehaviour {

	public string adsShow;
	public string adsNoti;
	public string adsShowEnd;
	public string adsNotiEnd;

	public void ParseDataServer(string show, string noti){
		adsShow = show;
		adsNoti = noti;
	}

	public void ParseDataServerEnd(string show, string noti){
		adsShowEnd = show;
		adsNotiEnd = noti;
	}
}
