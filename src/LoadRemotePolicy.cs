/*
 * Fetches two '|'-separated key=value strings, from LinkServer and LinkServerForEnd. It spreads
 * their values over this component and over LoadXmlImage and LoadAdsInApp on the LoadAdsApp
 * object. Awake keeps the object across scene loads. Start requests LinkServer, and three seconds
 * later delayEndDownload requests LinkServerForEnd. The first response sets the privacy and policy
 * switches plus the loadTime, showTime and caseToUse values that Loadings reads, while the second
 * only forwards ad links and flags. A failed request changes nothing, so the fields keep their
 * defaults.
 */
using UnityEngine;
using System.Collections;
using System;

public class LoadRemotePolicy : MonoBehaviour {
	

	public string LinkServer; 
	
	public string LinkServerForEnd;
	
	
	
	/// <summary>
	/// Holds the raw text of the latest successful response, whichever of the two requests it came
	/// from.
	/// </summary>
	private string StringDataJson;
	
	
	public enum ParentsControl{
		Off,On
	}
	
	/// <summary>
	/// On only when the first response's first value is "on"; RemoteControlPolicy reads it to show
	/// or hide BtPrivacy.
	/// </summary>
	public ParentsControl BtPrivacyShow;
	
	public enum PolicyControl{
		Off,On
	}
	
	/// <summary>
	/// Starts On until a response arrives; after that, any value other than "on" turns it Off.
	/// </summary>
	public PolicyControl PolicyShow=PolicyControl.On;
	
	
	
	/*
	 * Load Ads Controller
	 * 
	*/
	
	private bool CountTime;
	
	/// <summary>
	/// Seconds of loading, seconds before an interstitial may show, and which loading flow (1, 2 or
	/// 3) Loadings runs. All three are overwritten by the first response.
	/// </summary>
	public int loadTime = 5;
	public int showTime = 2;
	public int caseToUse = 2;
	
	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
	void Start () {
		
		RequestFromServer();
		// Fires once: delayEndDownload cancels all invokes on its first run, 3 seconds after
		// Start, whether or not the first request has finished.
		InvokeRepeating("delayEndDownload", 3, 3);
		
	}
	
	void delayEndDownload(){
		
		CancelInvoke();
		RequestFromServer2();
		
		Debug.Log("DOWNLOAD END");
	}
	
	public void RequestFromServer2(){
		
		WWW www;

	
		www = new WWW(LinkServerForEnd);
		StartCoroutine(WaitForRequestData2(www));
		
	}
	
	IEnumerator WaitForRequestData2(WWW www){
		
		yield return  www;
		
		if(www.error == null){
			
			StringDataJson = www.text;
			ParseDataServerEnd(StringDataJson);
			
		}else{

		}
		
	}
	
	void ParseDataServerEnd(string data){
		
		// Expects at least four fields, each as key=value, with show flag, notification flag,
		// banner link and image link at indexes 0 to 3. Fewer fields, or a field without '=',
		// makes the indexing throw. Splitting on '=' is unlimited: "img=a?b=c" gives [img, a?b,
		// c], so index 1 is "a?b".
		string[] value = data.Split(new string[]{"|"},StringSplitOptions.None);
		
		/*
		 * linkTopAds
		 * linkBotAds
		 * 
		 */
		string[] linkBanner = value[2].Split(new string[]{"="},StringSplitOptions.None);

		string[] linkImage = value[3].Split(new string[]{"="},StringSplitOptions.None);
		
		GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>().ParseDataServerEnd(linkImage[1],linkBanner[1]);
		
		/*
		 * adsShow
		 * adsNoti
		 * 
		 */
		
		
		string[] adsShow = value[0].Split(new string[]{"="},StringSplitOptions.None);
		string[] adsNoti = value[1].Split(new string[]{"="},StringSplitOptions.None);
		
		
		GameObject.Find("LoadAdsApp").GetComponent<LoadAdsInApp>().ParseDataServerEnd(adsShow[1],adsNoti[1]);

		
	}
	
	public void RequestFromServer(){
		
		
		WWW www;

	
		www = new WWW(LinkServer);
		StartCoroutine(WaitForRequestData(www));
		
	}
	
	IEnumerator WaitForRequestData(WWW www){
		
		yield return  www;
		
		if(www.error == null){
			
			StringDataJson = www.text;
			ParseDataServer(StringDataJson);
			
		}else{

		}
		
	}
	
	void ParseDataServer(string data){
		
		
		// Expects at least nine fields in this order: privacy, policy, caseToUse, loadTime,
		// showTime, ad show, ad notification, banner link and image link. Keys are ignored and
		// only the text after the first '=' is used. For example, "p=on|q=off|c=2|l=5|s=2|..."
		// gives BtPrivacyShow On, PolicyShow Off, caseToUse 2, loadTime 5 and showTime 2.
		string[] value = data.Split(new string[]{"|"},StringSplitOptions.None);
		
		string[] privacyPair = value[0].Split(new string[]{"="},StringSplitOptions.None);
		string[] policyPair = value[1].Split(new string[]{"="},StringSplitOptions.None);
		
//		caseToUsePair;// caseUse
//		loadTimePair;// loadtime
//		showTimePair;// showtime
		
		string[] caseToUsePair = value[2].Split(new string[]{"="},StringSplitOptions.None);
		string[] loadTimePair = value[3].Split(new string[]{"="},StringSplitOptions.None);
		string[] showTimePair = value[4].Split(new string[]{"="},StringSplitOptions.None);
		
		string switchCase = "on";
		
		// int.Parse throws on a non-numeric value, which ends the method before the links, ad
		// flags and switches below are applied.
		caseToUse =int.Parse(caseToUsePair[1]);
		loadTime =int.Parse(loadTimePair[1]);
		showTime =int.Parse(showTimePair[1]);
		
		string[] linkBanner = value[7].Split(new string[]{"="},StringSplitOptions.None);
		string[] linkImage = value[8].Split(new string[]{"="},StringSplitOptions.None);
		
		GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>().ParseDataServer(linkImage[1],linkBanner[1]);
		
		
		/*
		 * parse in Load ads
		 */
		
		
		string[] viewAdsShow = value[5].Split(new string[]{"="},StringSplitOptions.None);
		string[] viewAdsNoti = value[6].Split(new string[]{"="},StringSplitOptions.None);
		
		
		GameObject.Find("LoadAdsApp").GetComponent<LoadAdsInApp>().ParseDataServer(viewAdsShow[1],viewAdsNoti[1]);
		
		
		
		
		
		
		
		// The comparison is exact and case-sensitive, so "On" or "on " counts as off.
		if(privacyPair[1].Equals(switchCase)){
			
			BtPrivacyShow = ParentsControl.On;
			
		}else{
			
			BtPrivacyShow = ParentsControl.Off;
		}
		
		
		
		if(policyPair[1].Equals(switchCase)){
			
			PolicyShow = PolicyControl.On;
			
		}else{
			
			PolicyShow = PolicyControl.Off;
		}
		
		
	}
	
	void Update () {
	
	
	
	}
}
