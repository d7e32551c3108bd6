/*
 * Shows a loading panel, fills a cooldown image over waitTime seconds while sliding a star beside
 * it, then loads a scene. NextScene arms the sequence, and Update advances it each frame through
 * the shared coolingDown, isDone and scene fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
    public GameObject loadingPanel;

    public Image cooldown;
    public Image star;

    public static Loading ins;

    public float waitTime = 30f;

    bool coolingDown;
    bool isDone;

    string scene;

    // Use this for initialization
    void Start () {
        ins = this;
    }
	
	// Update is called once per frame
	void Update () {
		if(coolingDown)
        {
            // The fill rises by deltaTime/waitTime each frame, so a waitTime of 30 gives a full
            // bar after about 30 seconds, and the star covers about 2 units in that time.
            cooldown.fillAmount += 1.0f / waitTime * Time.deltaTime;
            if(cooldown.fillAmount<1)
            {
                star.transform.Translate(2.0f/waitTime*Time.deltaTime,0,0);
            }
            else if(!isDone)
            {
                isDone = true;
                Application.LoadLevel(scene);
            }
        }
	}
    public void NextScene(string nextScene)
    {
        loadingPanel.SetActive(true);
        coolingDown = true;
        scene = nextScene;
    }
}
