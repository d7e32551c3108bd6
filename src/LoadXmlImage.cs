using UnityEngine;

/// <summary>
/// On the persistent "LoadAdsApp" object: keeps the image and link fields LoadRemotePolicy hands it.
/// </summary>
public class LoadXmlImage : MonoBehaviour {

	public string linkImage;
	public string linkBanner;
	public string linkImageEnd;
	public string linkBannerEnd;

	public void ParseDataServer(string image, string link){
		linkImage = image;
		linkBanner = link;
	}

	public void ParseDataServerEnd(string image, string link){
		linkImageEnd = image;
		linkBannerEnd = link;
	}
}
