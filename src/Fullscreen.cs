/*
 * Fixes the main camera's aspect ratio, makes every UI GraphicRaycaster respect blocking objects,
 * and shows or hides the ad banner according to EnableBanner. Escape closes the first active popup
 * it finds; if none is open, it toggles the quit dialog, which pauses audio and time while open
 * and hides the banner.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullScreen : MonoBehaviour {
	public GameObject DialogQuit;
	private UnityEngine.UI.GraphicRaycaster[] gr;
	public bool EnableBanner;
	// Use this for initialization
	void Start () {
		GameObject.Find ("Main Camera").GetComponent<Camera> ().aspect = 1.6666666f;

		gr = FindObjectsOfType(typeof(UnityEngine.UI.GraphicRaycaster)) as UnityEngine.UI.GraphicRaycaster[];
		if (gr != null) {
			foreach(UnityEngine.UI.GraphicRaycaster g in gr) {
				// BlockingObjects.All lets both 2D and 3D colliders in front of UI graphics stop
				// clicks on them.
				g.blockingObjects = GraphicRaycaster.BlockingObjects.All;
			}
		}
		if(EnableBanner){
			MyAdsManager.ShowBanner();
		}else{
			MyAdsManager.HideBanner();
		}
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Each branch returns, so one Escape press closes at most one popup, checking
			// TermOfUse2 first.
			if (GameObject.Find("TermOfUse2") != null && GameObject.Find("TermOfUse2").activeSelf ) {
				GameObject.Find("TermOfUse2").GetComponent<TermOfUse>().ClosePopup();
				return;
			}
			if(GameObject.Find("TermOfUse1") != null && GameObject.Find("TermOfUse1").activeSelf ) {
				GameObject.Find("TermOfUse1").GetComponent<TermOfUse>().ClosePopup();
				return;
			}
			if(GameObject.Find("xmlTems") != null && GameObject.Find("xmlTems").activeSelf ) {
				GameObject.Find("xmlTems").SetActive(false);
				return;
			}

			if(DialogQuit != null){
				showQuitDialog();
			}
		}
	}
	
	public void showQuitDialog(){
		if (!DialogQuit.activeInHierarchy) {
			AudioListener.pause = true;
			Time.timeScale = 0;
			if(EnableBanner){
				MyAdsManager.HideBanner();
			}
			
			DialogQuit.SetActive(true);
		} else {
			AudioListener.pause = false;
			Time.timeScale = 1;
			if(EnableBanner){
				MyAdsManager.ShowBanner();
			}
			DialogQuit.SetActive(false);
		}
	}
}
