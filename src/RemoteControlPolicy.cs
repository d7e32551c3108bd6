/*
 * Applies LoadRemotePolicy's switches to this scene. Awake shows or hides BtPrivacy and
 * PopUpPolicy_destroy according to BtPrivacyShow and PolicyShow. Update keeps BtPrivacy in line
 * with TestConnect's connection state. Both methods need a LoadAdsApp object carrying both
 * components, since RemoteCtrl and TestConnect are read directly.
 */
using UnityEngine;

public class RemoteControlPolicy : MonoBehaviour {

	private LoadRemotePolicy RemoteCtrl;
	private TestConnect TestConnect;

	public GameObject BtPrivacy;
	public GameObject PopUpPolicy_destroy;
	public GameObject PopUpPolicy2_dontDestroy;
	
	void Awake(){
		
		if(GameObject.Find("LoadAdsApp")!=null){
			RemoteCtrl = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>();
			TestConnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
			
		}
		
		
		
		
		if(RemoteCtrl.BtPrivacyShow ==LoadRemotePolicy.ParentsControl.Off){
			BtPrivacy.SetActive(false);
		}else{
			BtPrivacy.SetActive(true);
		}
		
		if(RemoteCtrl.PolicyShow == LoadRemotePolicy.PolicyControl.Off){
			
			if(PopUpPolicy_destroy!=null){
					PopUpPolicy_destroy.SetActive(false);
			}
			
		}else{
			if(PopUpPolicy_destroy!=null){
					PopUpPolicy_destroy.SetActive(true);
			}
			
		}
		
	}
	// Use this for initialization
	void Start () {
		
	}
	
	void ShowPopup(){
		
		PopUpPolicy2_dontDestroy.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// Either check failing hides the button; the two checks below act only while Connected,
		// showing or hiding it to match BtPrivacyShow.
		if(!TestConnect.InternetConnect() || !TestConnect.Connected){
			if(BtPrivacy.activeInHierarchy){
				BtPrivacy.SetActive(false);
			}
		}
		
		if(TestConnect.Connected && RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.On  && !BtPrivacy.activeInHierarchy){
			BtPrivacy.SetActive(true);
		}
		
		if(TestConnect.Connected && RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.Off && BtPrivacy.activeInHierarchy){
			BtPrivacy.SetActive(false);
		}
		
	}
}
