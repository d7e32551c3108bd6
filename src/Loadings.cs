/*
 * Runs the Loading scene between scenes. It hides the banner, reads caseToUse, loadTime and
 * showTime from LoadRemotePolicy on LoadAdsApp, and finally loads MyAdsManager.levelToLoad through
 * Next. Case 1 may show an interstitial first and then counts loadTime seconds under the ImageLoad
 * animation. Case 2 counts loadTime seconds and offers an interstitial from showTime on. Case 3
 * offers one at once and leaves immediately. Any other caseToUse starts no flow, so the scene
 * stays.
 */
using UnityEngine;

public class Loadings : MonoBehaviour {
	
	private GameObject canvasPause;

	private int loadTime = 5;
	private int showTime = 2;
	private int caseToUse = 2;

	private int timeSpend = -1;
	private bool isNext;
	
	
	// Use this for initialization
	void Start () {

		MyAdsManager.HideBanner();
		
		loadTime =  GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().loadTime;
		showTime =  GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().showTime;
		caseToUse = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().caseToUse;

		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled = false;

		switch(caseToUse){
			case 1: timeSpend = 0; docase1();break;
			// docase2 runs one tick immediately, so starting at -1 makes that tick 0; the
			// repeating ticks then give 1, 2 and so on, one per second.
			case 2: timeSpend = -1; docase2();break;
			case 3: timeSpend = -1; docase3();break;
		}


	}

	// case 1: only waiting the count loadTime
	void loadingCase(){
		timeSpend++;
		Debug.Log("timer " + timeSpend);
		// Case 1 starts from 0 with the first tick one second in, so loadTime 5 calls Next on the
		// fifth tick, about five seconds after startCaseone.
		if(timeSpend>=loadTime){
			CancelInvoke();
			Next();
		}
	}
	
	public void startCaseone(){
		
		/*
		** start count for case one
		*/
		
		canvasPause.SetActive(true);
		// With loadTime 5 the speed is 0.4, so playback slows as loadTime grows; loadTime 0 yields
		// float infinity rather than an exception.
		float animationSpeed = 2f / loadTime;
		Debug.Log("animationSpeed "+ animationSpeed);
		
		GameObject.Find("ImageLoad").GetComponent<Animator>().speed = animationSpeed;//change speed animator
		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled = true;
		
		InvokeRepeating("loadingCase", 1, 1);

	}
	
	
	private void docase1(){
		
		canvasPause = GameObject.Find("ImageLoad");
		canvasPause.SetActive(false);
		
		// Interstitials are offered only while fewer than four have been shown;
		// MyAdsManager.ShowInterStitial checks the same limit.
		if(MyAdsManager.GetNumAdsShow() < 4){
			
				Debug.Log("MyAdsManager.interstitial.IsLoaded()  "+ MyAdsManager.interstitial.IsLoaded());
			
				// When an ad is ready it is shown and counting starts half a second later;
				// otherwise counting starts at once.
				if(MyAdsManager.interstitial.IsLoaded()){;
						Invoke("startCaseone",0.5f);
						MyAdsManager.ShowInterStitial();
				}else{
						startCaseone();
				}
			
		}else{
				startCaseone();
		}
		
	
	}
	
	private void docase2(){
		
		float animationSpeed = 2f / loadTime;
		GameObject.Find("ImageLoad").GetComponent<Animator>().speed = animationSpeed;
		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled = true;
		
		doLoadingCount();
		
		// With loadTime 0 the immediate tick has already called Next, so this branch can only add
		// an ad, and the later Next calls return early.
		if(loadTime == 0)
		{
			
			if(MyAdsManager.GetNumAdsShow() < 4)
			{
				if(MyAdsManager.interstitial.IsLoaded()){
					CancelInvoke();
					MyAdsManager.ShowInterStitial ();
				}else{
					Next();
				}
			
				
			}else{
				Next();
			}
			
		}else{
			// Ticks every second from one second on, until doLoadingCount cancels them.
			InvokeRepeating("doLoadingCount", 1, 1);
		}
		
		
		
		
	}
	
	private void docase3(){
		
		// Case 3 hides the image, makes at most one ad call and calls Next with no counting.
		GameObject.Find("ImageLoad").SetActive(false);
		
		if(MyAdsManager.GetNumAdsShow() < 4)
		{
			if(MyAdsManager.interstitial.IsLoaded()){
				MyAdsManager.ShowInterStitial ();
			}else{
			}
		}else{
		}
		
		Next();
	}
	
	
	void ShowInterStitial(){
		
		if(MyAdsManager.GetNumAdsShow() < 4){
			if(MyAdsManager.interstitial.IsLoaded()){
				// Stopping the ticks first keeps a later tick from calling ShowInterStitial or
				// Next again.
				CancelInvoke();
				Next();
				MyAdsManager.ShowInterStitial();
			}else{
			}
		}
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
	
	void doLoadingCount(){
		
		timeSpend++;
		if(timeSpend>=loadTime){
			Debug.Log("Done Loading");
			CancelInvoke();
			Next();
		}
		
		// From showTime on, each tick tries the ad. With loadTime 5 and showTime 2, tick 2 shows a
		// loaded ad and leaves; if no ad ever loads, tick 5 leaves without one.
		if(timeSpend >=showTime){
			ShowInterStitial();
		}
		
	}
	
	
	public void Next(){
		// The count and the ad can both get here on one tick; the scene is asked for once.
		if(isNext) return;
		isNext = true;
	Application.LoadLevel(MyAdsManager.levelToLoad);
		
	}
	
	void OnDestroy()
	{
		
	}
	
}
